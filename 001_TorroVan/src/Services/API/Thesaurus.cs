using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.Web;
using TorroVan.LowLevel;
using TorroVan.Messages;

namespace TorroVan.Services.API
{
  /// <summary>
  /// Static gateway to the thesaurus endpoints.
  /// </summary>
  public class Thesaurus
  {
    private Thesaurus()
    {
      // No instances of this class.
    }

    /// <summary>
    /// Sends a request to create a thesaurus.
    /// </summary>
    /// <param name="thesaurus_">Thesaurus definition</param>
    /// <param name="connection_">Data needed to send http request</param>
    /// <returns>Code of the created thesaurus</returns>
    public static MCode Create( MThesaurusCreateData thesaurus_, Connection connection_ )
    {
      return connection_.SendPost<MCode>( "/database/code({database})/thesaurus", new string[ 0 ], new IMessage[ 0 ], thesaurus_ );
    }

    /// <summary>
    /// Sends a request to count the number of thesaurus corresponding to a certain search criteria.
    /// </summary>
    /// <param name="criteria_">Search thesaurus criteria of a request</param>
    /// <param name="connection_">Data needed to send http request</param>
    /// <returns>Number of thesaurus corresponding to a request</returns>
    public static MInteger Count( MThesaurusSearchCriteria criteria_, Connection connection_ )
    {
      // Count, SearchShortInfo and Search share this route. The "format" value picks the response
      // shape: "count", "shortinfo" or "info".
      return connection_.SendGet<MInteger>( "/database/code({database})/thesaurus", new string[ 0 ], new IMessage[ 0 ], new string[] { "format", "criteria" }, new IMessage[] { new MCode( "count" ), criteria_ } );
    }
    /// <summary>
    /// Sends a request to find a list of short thesaurus infos corresponding to a certain search criteria.
    /// </summary>
    /// <param name="criteria_">Search thesaurus criteria of a request</param>
    /// <param name="connection_">Data needed to send http request</param>
    /// <returns>List of short infos of thesaurus corresponding to a request</returns>
    public static IList<MThesaurusShortInfo> SearchShortInfo( MThesaurusSearchCriteria criteria_, Connection connection_ )
    {
      // The "shortinfo" format returns a reduced record for each thesaurus and deserializes into
      // the short info type.
      return connection_.SendGet<IList<MThesaurusShortInfo>>( "/database/code({database})/thesaurus", new string[ 0 ], new IMessage[ 0 ], new string[] { "format", "criteria" }, new IMessage[] { new MCode( "shortinfo" ), criteria_ } );
    }

    /// <summary>
    /// Sends a request to find a list of certain thesaurus corresponding to a certain search criteria.
    /// </summary>
    /// <param name="criteria_">Search thesaurus criteria of a request</param>
    /// <param name="connection_">Data needed to send http request</param>
    /// <returns>List of info of thesaurus corresponding to a request</returns>
    public static IList<MThesaurusInfo> Search( MThesaurusSearchCriteria criteria_, Connection connection_ )
    {
      // The "info" format returns full info records.
      return connection_.SendGet<IList<MThesaurusInfo>>( "/database/code({database})/thesaurus", new string[ 0 ], new IMessage[ 0 ], new string[] { "format", "criteria" }, new IMessage[] { new MCode( "info" ), criteria_ } );
    }

    /// <summary>
    /// Sends a request to load informations of a certain thesaurus.
    /// </summary>
    /// <param name="thesaurus_">Code of a certain thesaurus</param>
    /// <param name="connection_">Data needed to send http request</param>
    /// <returns>The requested information of a thesaurus</returns>
    public static MThesaurusInfo Load( MCode thesaurus_, Connection connection_ )
    {
      return connection_.SendGet<MThesaurusInfo>( "/database/code({database})/thesaurus/code({thesaurus})", new string[] { "thesaurus" }, new IMessage[] { thesaurus_ }, new string[ 0 ], new IMessage[ 0 ] );
    }

    /// <summary>
    /// Sends a request to modify informations of a certain thesaurus.
    /// </summary>
    /// <param name="thesaurus_">Code of a certain thesaurus</param>
    /// <param name="data_">Thesaurus data modification</param>
    /// <param name="connection_">Data needed to send http request</param>
    public static void Update( MCode thesaurus_, MThesaurusData data_, Connection connection_ )
    {
      // An update is a POST with the modification data as the body.
      connection_.SendPost<object>( "/database/code({database})/thesaurus/code({thesaurus})", new string[] { "thesaurus" }, new IMessage[] { thesaurus_ }, data_ );
    }

    /// <summary>
    /// Sends a request to desactivate a certain thesaurus.
    /// </summary>
    /// <param name="thesaurus_">Code of a certain thesaurus</param>
    /// <param name="connection_">Data needed to send http request</param>
    public static void Desactivate( MCode thesaurus_, Connection connection_ )
    {
      // The body is null. The path segment keeps the spelling "desactivate" to match the server
      // route.
      connection_.SendPost<object>( "/database/code({database})/thesaurus/code({thesaurus})/desactivate", new string[] { "thesaurus" }, new IMessage[] { thesaurus_ }, null );
    }

    /// <summary>
    /// Sends a request to reactivate a certain thesaurus.
    /// </summary>
    /// <param name="thesaurus_">Code of a certain thesaurus</param>
    /// <param name="connection_">Data needed to send http request</param>
    public static void Reactivate( MCode thesaurus_, Connection connection_ )
    {
      // The body is null, and this call undoes Desactivate.
      connection_.SendPost<object>( "/database/code({database})/thesaurus/code({thesaurus})/reactivate", new string[] { "thesaurus" }, new IMessage[] { thesaurus_ }, null );
    }

    /// <summary>
    /// Sends a request to delete a certain thesaurus.
    /// </summary>
    /// <param name="thesaurus_">Code of a certain thesaurus</param>
    /// <param name="connection_">Data needed to send http request</param>
    public static void Delete( MCode thesaurus_, Connection connection_ )
    {
      // A delete carries no body.
      connection_.SendDelete<object>( "/database/code({database})/thesaurus/code({thesaurus})", new string[] { "thesaurus" }, new IMessage[] { thesaurus_ } );
    }
  }
}
