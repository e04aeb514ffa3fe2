/*
 * Reads, writes and checks the database's WebDAV options through a Connection. LoadConfiguration
 * and SaveConfiguration share one path with GET and PUT, and the compatibility check posts a null
 * body and returns an MBool.
 */
using TorroVan.Types;
using TorroVan.Messages;
using TorroVan.LowLevel;

namespace TorroVan.Services.API
{
    /// <summary>
    /// Utility class that contains all facilities related to webdav.
    /// </summary>
    public class WebDAV
    {
        /// <summary>
        /// Private; the class has only static members.
        /// </summary>
        private WebDAV () {}

        /// <summary>
        /// Calls API /database/code({database})/webdav/configuration (GET).
        /// </summary>
        public static MDatabaseWebDAVOptions LoadConfiguration (
            Connection connection_)
        {
            // No placeholders besides {database} and no query values.
            return connection_.SendGet<MDatabaseWebDAVOptions> (
                    "/database/code({database})/webdav/configuration",
                    new string[] { },
                    new IMessage[] { },
                    new string[] { },
                    new IMessage[] { }
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/webdav/configuration (PUT).
        /// </summary>
        public static void SaveConfiguration (
            MDatabaseWebDAVOptions webdavConfiguration_,
            Connection connection_)
        {
            // PUTs the options back to the path LoadConfiguration reads; the reply is typed as
            // object and discarded.
            connection_.SendPut<object> (
                    "/database/code({database})/webdav/configuration",
                    new string[] { },
                    new IMessage[] { },
                    webdavConfiguration_
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/webdav/compatibility (POST).
        /// </summary>
        public static MBool ValidateWebDAVCompatibility (
            Connection connection_)
        {
            // POST with a null body; the answer is read as an MBool.
            return connection_.SendPost<MBool> (
                    "/database/code({database})/webdav/compatibility",
                    new string[] { },
                    new IMessage[] { },
                    null
                );
        }
    }
}
