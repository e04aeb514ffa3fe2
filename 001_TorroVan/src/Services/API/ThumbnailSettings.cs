using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.Web;
using TorroVan.LowLevel;
using TorroVan.Messages;

namespace TorroVan.Services.API
{
  /// <summary>
  /// Static gateway to the thumbnail settings endpoints.
  /// </summary>
  public class ThumbnailSettings
  {
    private ThumbnailSettings()
    {
      // No instances of this class.
    }

    /// <summary>
    /// Sends a request to create a thumbnail.
    /// </summary>
    /// <param name="thumbnail_">thumbnail definition</param>
    /// <param name="connection_">Data needed to send http request</param>
    /// <returns>Code of the created thumbnail</returns>
    public static MCode Create( MThumbnailSettingsCreateData thumbnail_, Connection connection_ )
    {
      return connection_.SendPost<MCode>( "/database/code({database})/thumbnailsettings", new string[ 0 ], new IMessage[ 0 ], thumbnail_ );
    }

    /// <summary>
    /// Sends a request to count the number of thumbnails corresponding to a certain search criteria.
    /// </summary>
    /// <param name="searchCriteria_">Search thumbnails criteria of a request</param>
    /// <param name="connection_">Data needed to send http request</param>
    /// <returns>Number of thumbnails corresponding to a request</returns>
    public static MInteger Count( MThumbnailSettingsSearchCriteria searchCriteria_, Connection connection_ )
    {
      // The query name here is "searchCriteria" and not "criteria" as in the other services.
      // Renaming it would send the criteria under a name this endpoint may not read.
      return connection_.SendGet<MInteger>( "/database/code({database})/thumbnailsettings", new string[ 0 ], new IMessage[ 0 ], new string[] { "format", "searchCriteria" }, new IMessage[] { new MCode( "count" ), searchCriteria_ } );
    }

    /// <summary>
    /// Sends a request to find a list of thumbnails corresponding to a certain search criteria.
    /// </summary>
    /// <param name="searchCriteria_">Search thumbnails criteria of a request</param>
    /// <param name="connection_">Data needed to send http request</param>
    /// <returns>List of info of thumbnails corresponding to a request</returns>
    public static IList<MThumbnailSettingsInfo> Search( MThumbnailSettingsSearchCriteria searchCriteria_, Connection connection_ )
    {
      // This uses the same route and the same "searchCriteria" name as Count, with "info"
      // selecting the list of records.
      return connection_.SendGet<IList<MThumbnailSettingsInfo>>( "/database/code({database})/thumbnailsettings", new string[ 0 ], new IMessage[ 0 ], new string[] { "format", "searchCriteria" }, new IMessage[] { new MCode( "info" ), searchCriteria_ } );
    }

    /// <summary>
    /// Sends a request to load informations of a certain thumbnail.
    /// </summary>
    /// <param name="thumbnailsettings_">Code of a certain thumbnail</param>
    /// <param name="connection_">Data needed to send http request</param>
    /// <returns>The requested information of a thumbnail</returns>
    public static MThumbnailSettingsInfo Load( MCode thumbnailsettings_, Connection connection_ )
    {
      // The placeholder name "thumbnailsettings" must match the template segment exactly.
      return connection_.SendGet<MThumbnailSettingsInfo>( "/database/code({database})/thumbnailsettings/code({thumbnailsettings})", new string[] { "thumbnailsettings" }, new IMessage[] { thumbnailsettings_ }, new string[ 0 ], new IMessage[ 0 ] );
    }

    /// <summary>
    /// Sends a request to modify informations of a certain thumbnail.
    /// </summary>
    /// <param name="thumbnailsettings_">Code of a certain thumbnail</param>
    /// <param name="thumbnail_">Data of thumbnail modification</param>
    /// <param name="connection_">Data needed to send http request</param>
    public static void Update( MCode thumbnailsettings_, MThumbnailSettingsData thumbnail_, Connection connection_ )
    {
      // An update is a POST of the new data to the item path.
      connection_.SendPost<object>( "/database/code({database})/thumbnailsettings/code({thumbnailsettings})", new string[] { "thumbnailsettings" }, new IMessage[] { thumbnailsettings_ }, thumbnail_ );
    }

    /// <summary>
    /// Sends a request to deactivate a certain thumbnail
    /// </summary>
    /// <param name="thumbnailsettings_">Code of a certain thumbnail</param>
    /// <param name="connection_">Data needed to send http request</param>
    public static void Desactivate( MCode thumbnailsettings_, Connection connection_ )
    {
      // The body is null, and the path keeps the spelling "desactivate".
      connection_.SendPost<object>( "/database/code({database})/thumbnailsettings/code({thumbnailsettings})/desactivate", new string[] { "thumbnailsettings" }, new IMessage[] { thumbnailsettings_ }, null );
    }

    /// <summary>
    /// Sends a request to reactivate a certain thumbnail that has been deactivated
    /// </summary>
    /// <param name="thumbnailsettings_">Code of a certain thumbnail</param>
    /// <param name="connection_">Data needed to send http request</param>
    public static void Reactivate( MCode thumbnailsettings_, Connection connection_ )
    {
      // The body is null, and this call undoes Desactivate.
      connection_.SendPost<object>( "/database/code({database})/thumbnailsettings/code({thumbnailsettings})/reactivate", new string[] { "thumbnailsettings" }, new IMessage[] { thumbnailsettings_ }, null );
    }

    /// <summary>
    /// Sends a request to delete a certain thumbnail if no more used
    /// </summary>
    /// <param name="thumbnailsettings_">Code of a certain thumbnail</param>
    /// <param name="connection_">Data needed to send http request</param>
    public static void Delete( MCode thumbnailsettings_, Connection connection_ )
    {
      // The summary says deletion applies only when the settings are no longer used, a condition
      // the server decides.
      connection_.SendDelete<object>( "/database/code({database})/thumbnailsettings/code({thumbnailsettings})", new string[] { "thumbnailsettings" }, new IMessage[] { thumbnailsettings_ } );
    }
  }
}
