using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.Web;
using TorroVan.LowLevel;
using TorroVan.Messages;

namespace TorroVan.Services.API
{
  /// <summary>
  /// Static gateway to the task comment endpoints, built on the same route and format pattern as
  /// Task.
  /// </summary>
  public class TaskComment
  {
    private TaskComment()
    {
      // No instances of this class.
    }
    /// <summary>
    /// Sends a request to create a task tomment.
    /// </summary>
    /// <param name="comment_">Task comment definition</param>
    /// <param name="connection_">Data needed to send http request</param>
    /// <returns>Code of the created task comment</returns>
    public static MCode Create( MTaskCommentData comment_, Connection connection_ )
    {
      return connection_.SendPost<MCode>( "/database/code({database})/taskcomment", new string[ 0 ], new IMessage[ 0 ], comment_ );
    }

    /// <summary>
    /// Sends a request to count the number of task comments corresponding to a certain search criteria.
    /// </summary>
    /// <param name="criteria_">Search task comment's criteria of a request</param>
    /// <param name="connection_">Data needed to send http request</param>
    /// <returns>Number of task comments corresponding to a request</returns>
    public static MInteger Count( MTaskCommentSearchCriteria criteria_, Connection connection_ )
    {
      // The value "count" under "format" makes the server return a number rather than a list from
      // this shared route.
      return connection_.SendGet<MInteger>( "/database/code({database})/taskcomment", new string[ 0 ], new IMessage[ 0 ], new string[] { "format", "criteria" }, new IMessage[] { new MCode( "count" ), criteria_ } );
    }
    /// <summary>
    /// Sends a request to find a list of task comments corresponding to a certain search criteria.
    /// </summary>
    /// <param name="criteria_">Search task comment's criteria of a request</param>
    /// <param name="connection_">Data needed to send http request</param>
    /// <returns>List of information of a task comments corresponding to a request</returns>
    public static IList<MTaskCommentInfo> Search( MTaskCommentSearchCriteria criteria_, Connection connection_ )
    {
      // This uses the same route as Count, with "info" selecting the list of comment info records.
      return connection_.SendGet<IList<MTaskCommentInfo>>( "/database/code({database})/taskcomment", new string[ 0 ], new IMessage[ 0 ], new string[] { "format", "criteria" }, new IMessage[] { new MCode( "info" ), criteria_ } );
    }

    /// <summary>
    /// Sends a request to load informations of a certain task comment.
    /// </summary>
    /// <param name="taskcomment_">Code of a certain task comment</param>
    /// <param name="connection_">Data needed to send http request</param>
    /// <returns>The requested information of a task comment</returns>
    public static MTaskCommentInfo Load( MCode taskcomment_, Connection connection_ )
    {
      return connection_.SendGet<MTaskCommentInfo>( "/database/code({database})/taskcomment/code({taskcomment})", new string[] { "taskcomment" }, new IMessage[] { taskcomment_ }, new string[ 0 ], new IMessage[ 0 ] );
    }

    /// <summary>
    /// Sends a request to modify informations of a certain task comment.
    /// </summary>
    /// <param name="taskcomment_">Code of a certain task comment</param>
    /// <param name="data_">Standard data for task comment's creation and update</param>
    /// <param name="connection_">Data needed to send http request</param>
    public static void Update( MCode taskcomment_, MTaskCommentData data_, Connection connection_ )
    {
      // An update is a POST to the item's own path with the new data as the body, not a PUT.
      connection_.SendPost<object>( "/database/code({database})/taskcomment/code({taskcomment})", new string[] { "taskcomment" }, new IMessage[] { taskcomment_ }, data_ );
    }

    /// <summary>
    /// Sends a request to delete a certain task comment.
    /// </summary>
    /// <param name="taskcomment_">Code of a certain task comment</param>
    /// <param name="connection_">Data needed to send http request</param>
    public static void Delete( MCode taskcomment_, Connection connection_ )
    {
      // The placeholder name "taskcomment" must match code({taskcomment}) in the template.
      connection_.SendDelete<object>( "/database/code({database})/taskcomment/code({taskcomment})", new string[] { "taskcomment" }, new IMessage[] { taskcomment_ } );
    }
  }
}
