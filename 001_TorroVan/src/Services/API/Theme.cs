using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.Web;
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services.API
{
  /// <summary>
  /// Static gateway to the theme, logo and image endpoints of a database.
  /// </summary>
  public class Theme
  {
    private Theme()
    {
      // No instances of this class.
    }

    /// <summary>
    /// Sends a request to fetch theme configuration (look 'n feel info) of a database.
    /// </summary>
    /// <param name="connection_">Data needed to send http request</param>
    /// <returns>Configuration of a database's look 'n feel informations</returns>
    public static MDatabaseThemeConfiguration LoadThemeConfiguration( Connection connection_ )
    {
      return connection_.SendGet<MDatabaseThemeConfiguration>( "/database/code({database})/theme/configuration", new string[ 0 ], new IMessage[ 0 ], new string[ 0 ], new IMessage[ 0 ] );
    }

    /// <summary>
    /// Sends a request to save theme configuration (look 'n feel info) of a database.
    /// </summary>
    /// <param name="themeConfiguration_">Configuration of a database's look 'n feel informations</param>
    /// <param name="connection_">Data needed to send http request</param>
    public static void SaveThemeConfiguration( MDatabaseThemeConfiguration themeConfiguration_, Connection connection_ )
    {
      // Saving uses PUT, unlike the POST updates elsewhere, so the whole configuration sent
      // replaces what is stored.
      connection_.SendPut<object>( "/database/code({database})/theme/configuration", new string[ 0 ], new IMessage[ 0 ], themeConfiguration_ );
    }

    /// <summary>
    /// Sends a request to download the default custom logo of a database.
    /// </summary>
    /// <param name="connection_">Data needed to send http request</param>
    /// <returns>The requested binary data of a logo picture</returns>
    public static BinaryData GetDefaultLogo( Connection connection_ )
    {
      // Binary responses are read as BinaryData rather than as a message type.
      return connection_.SendGet<BinaryData>( "/database/code({database})/theme/defaultlogo", new string[ 0 ], new IMessage[ 0 ], new string[ 0 ], new IMessage[ 0 ] );
    }

    /// <summary>
    /// Sends a request to download the custom logo of a database.
    /// </summary>
    /// <param name="database_">Code of a certain database</param>
    /// <param name="connection_">Data needed to send http request</param>
    /// <returns>The requested binary data of a logo picture</returns>
    public static BinaryData GetDatabaseLogo( MCode database_, Connection connection_ )
    {
      // Unlike the other methods, this one fills the {database} placeholder from its argument. The
      // given database code is substituted into the route in place of the usual one.
      return connection_.SendGet<BinaryData>( "/database/code({database})/theme/databaselogo", new string[] { "database" }, new IMessage[] { database_ }, new string[ 0 ], new IMessage[ 0 ] );
    }

    /// <summary>
    /// Sends a request to list the themes available on the server.
    /// </summary>
    /// <param name="connection_">Data needed to send http request</param>
    /// <returns>A request about the list of themes available on the server</returns>
    public static IList<MString> ListAvailableThemes( Connection connection_ )
    {
      // The path segment is "theme/theme" and must stay that way to reach the list of themes.
      return connection_.SendGet<IList<MString>>( "/database/code({database})/theme/theme", new string[ 0 ], new IMessage[ 0 ], new string[ 0 ], new IMessage[ 0 ] );
    }

    /// <summary>
    /// Sends a request to list the icon sets available on the server.
    /// </summary>
    /// <param name="connection_">Data needed to send http request</param>
    /// <returns>A request about the list of icon sets available on the server</returns>
    public static IList<MString> ListAvailableIconSets( Connection connection_ )
    {
      return connection_.SendGet<IList<MString>>( "/database/code({database})/theme/iconset", new string[ 0 ], new IMessage[ 0 ], new string[ 0 ], new IMessage[ 0 ] );
    }

    /// <summary>
    /// Sends a request to fetch the contents of a given image.
    /// </summary>
    /// <param name="image_">Code of a certain iamge</param>
    /// <param name="connection_">Data needed to send http request</param>
    /// <returns>The contents of a given image</returns>
    public static BinaryData DownloadImage( MString image_, Connection connection_ )
    {
      // The image is identified by a string, not a code, but it still goes into the code({image})
      // placeholder.
      return connection_.SendGet<BinaryData>( "/database/code({database})/theme/image/code({image})", new string[] { "image" }, new IMessage[] { image_ }, new string[ 0 ], new IMessage[ 0 ] );
    }

    /// <summary>
    /// Sends a request to search all images.
    /// </summary>
    /// <param name="connection_">Data needed to send http request</param>
    /// <returns>A request about the list of images</returns>
    public static IList<MImage> SearchImages( Connection connection_ )
    {
      return connection_.SendGet<IList<MImage>>( "/database/code({database})/theme/image", new string[ 0 ], new IMessage[ 0 ], new string[ 0 ], new IMessage[ 0 ] );
    }
  }
}
