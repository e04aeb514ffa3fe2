using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.Web;
using TorroVan.LowLevel;
using TorroVan.Messages;

namespace TorroVan.Services.API
{
  /// <summary>
  /// Static gateway to the task type endpoints.
  /// </summary>
  public class TaskType
  {
    private TaskType()
    {
      // No instances of this class.
    }
    /// <summary>
    /// Sends a request to create a task type.
    /// </summary>
    /// <param name="definition_">Task type definition</param>
    /// <param name="connection_">Data needed to send http request</param>
    /// <returns>Code of the created task type</returns>
    public static MCode Create( MTaskTypeCreateData definition_, Connection connection_ )
    {
      return connection_.SendPost<MCode>( "/database/code({database})/tasktype", new string[ 0 ], new IMessage[ 0 ], definition_ );
    }

    /// <summary>
    /// Sends a request to count the number of task type corresponding to a certain search criteria.
    /// </summary>
    /// <param name="criteria_">Search task type criteria of a request</param>
    /// <param name="connection_">Data needed to send http request</param>
    /// <returns>Number of task type corresponding to a request</returns>
    public static MInteger Count( MTaskTypeSearchCriteria criteria_, Connection connection_ )
    {
      // Count, SearchCode and SearchInfo share this route. The "format" value ("count", "code" or
      // "info") selects the kind of response, and it must agree with the generic type requested.
      return connection_.SendGet<MInteger>( "/database/code({database})/tasktype", new string[ 0 ], new IMessage[ 0 ], new string[] { "format", "criteria" }, new IMessage[] { new MCode( "count" ), criteria_ } );
    }
    /// <summary>
    /// Sends a request to find a list of codes corresponding to a certain search criteria.
    /// </summary>
    /// <param name="criteria_">Search task type criteria of a request</param>
    /// <param name="connection_">Data needed to send http request</param>
    /// <returns>List of code of task types corresponding to a request</returns>
    public static IList<MCode> SearchCode( MTaskTypeSearchCriteria criteria_, Connection connection_ )
    {
      // The "code" format returns only the codes of the task types, which is lighter than the info
      // records.
      return connection_.SendGet<IList<MCode>>( "/database/code({database})/tasktype", new string[ 0 ], new IMessage[ 0 ], new string[] { "format", "criteria" }, new IMessage[] { new MCode( "code" ), criteria_ } );
    }

    /// <summary>
    /// Sends a request to find a list of task types corresponding to a certain search criteria.
    /// </summary>
    /// <param name="criteria_">Search task type criteria of a request</param>
    /// <param name="connection_">Data needed to send http request</param>
    /// <returns>List of info of of task types corresponding to a request</returns>
    public static IList<MTaskTypeInfo> SearchInfo( MTaskTypeSearchCriteria criteria_, Connection connection_ )
    {
      return connection_.SendGet<IList<MTaskTypeInfo>>( "/database/code({database})/tasktype", new string[ 0 ], new IMessage[ 0 ], new string[] { "format", "criteria" }, new IMessage[] { new MCode( "info" ), criteria_ } );
    }

    /// <summary>
    /// Sends a request to load informations of a certain task type.
    /// </summary>
    /// <param name="tasktype_">Code of a certain task type</param>
    /// <param name="connection_">Data needed to send http request</param>
    /// <returns>The requested information of a task type</returns>
    public static MTaskTypeInfo Load( MCode tasktype_, Connection connection_ )
    {
      return connection_.SendGet<MTaskTypeInfo>( "/database/code({database})/tasktype/code({tasktype})", new string[] { "tasktype" }, new IMessage[] { tasktype_ }, new string[ 0 ], new IMessage[ 0 ] );
    }

    /// <summary>
    /// Sends a request to modify informations of a certain task type.
    /// </summary>
    /// <param name="tasktype_">Code of a certain task type</param>
    /// <param name="data_">Data of any kind of task</param>
    /// <param name="connection_">Data needed to send http request</param>
    public static void Update( MCode tasktype_, MTaskTypeData data_, Connection connection_ )
    {
      // An update is sent as a POST to the item path, the same as in the other services.
      connection_.SendPost<object>( "/database/code({database})/tasktype/code({tasktype})", new string[] { "tasktype" }, new IMessage[] { tasktype_ }, data_ );
    }

    /// <summary>
    /// Sends a request deactivate a certain task type.
    /// </summary>
    /// <param name="tasktype_">Code of a certain task type</param>
    /// <param name="connection_">Data needed to send http request</param>
    public static void Desactivate( MCode tasktype_, Connection connection_ )
    {
      // The body is null because deactivation carries no data. The path segment keeps the spelling
      // "desactivate" and must stay that way to reach this endpoint.
      connection_.SendPost<object>( "/database/code({database})/tasktype/code({tasktype})/desactivate", new string[] { "tasktype" }, new IMessage[] { tasktype_ }, null );
    }

    /// <summary>
    /// Sends a request re-enable a certain task type that has been deactivated.
    /// </summary>
    /// <param name="tasktype_">Code of a certain task type</param>
    /// <param name="connection_">Data needed to send http request</param>
    public static void Reactivate( MCode tasktype_, Connection connection_ )
    {
      // Reactivation also sends a null body and undoes Desactivate.
      connection_.SendPost<object>( "/database/code({database})/tasktype/code({tasktype})/reactivate", new string[] { "tasktype" }, new IMessage[] { tasktype_ }, null );
    }

    /// <summary>
    /// Sends a request to delete a certain task type if no more used.
    /// </summary>
    /// <param name="tasktype_">Code of a certain task type</param>
    /// <param name="connection_">Data needed to send http request</param>
    public static void Delete( MCode tasktype_, Connection connection_ )
    {
      // The summary says the task type is deleted only if it is no longer used, and that check is
      // made by the server.
      connection_.SendDelete<object>( "/database/code({database})/tasktype/code({tasktype})", new string[] { "tasktype" }, new IMessage[] { tasktype_ } );
    }
  }
}
