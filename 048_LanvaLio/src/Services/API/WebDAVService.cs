/*
 * Reads and writes the database's WebDAV options and asks the server to check WebDAV
 * compatibility. Every call goes through the shared connection, and no path parameter is supplied
 * beyond the {database} placeholder. Options are read with GET and written back with PUT to the
 * same path, so the object from LoadConfiguration can be edited and passed to SaveConfiguration.
 * Each call has a Task-returning twin.
 */
using LanvaLio.Connection;
using LanvaLio.Messages;
using System.Threading.Tasks;

namespace LanvaLio.Services.API
{
    internal sealed class WebDAVService: IWebDAVService
    {
        public WebDAVService(IConnection pConnection)
        {
            Connection = pConnection;
        }

        public IConnection Connection { get; }

        public MDatabaseWebDAVOptions LoadConfiguration()
        {
            return Connection.SendGet<MDatabaseWebDAVOptions>("/database/code({database})/webdav/configuration", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        public Task<MDatabaseWebDAVOptions> LoadConfigurationAsync()
        {
            return Connection.SendGetAsync<MDatabaseWebDAVOptions>("/database/code({database})/webdav/configuration", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        /// <summary>
        /// The object-typed reply is discarded, so a successful save returns nothing to the caller.
        /// </summary>
        public void SaveConfiguration(MDatabaseWebDAVOptions pWebdavConfiguration)
        {
            Connection.SendPut<object>("/database/code({database})/webdav/configuration", new string[0], new IMessage[0], pWebdavConfiguration);
        }

        public Task SaveConfigurationAsync(MDatabaseWebDAVOptions pWebdavConfiguration)
        {
            return Connection.SendPutAsync<object>("/database/code({database})/webdav/configuration", new string[0], new IMessage[0], pWebdavConfiguration);
        }

        /// <summary>
        /// A body-less POST whose MBool answer carries the result; nothing is sent besides the
        /// path.
        /// </summary>
        public MBool ValidateWebDAVCompatibility()
        {
            return Connection.SendPost<MBool>("/database/code({database})/webdav/compatibility", new string[0], new IMessage[0], null);
        }

        public Task<MBool> ValidateWebDAVCompatibilityAsync()
        {
            return Connection.SendPostAsync<MBool>("/database/code({database})/webdav/compatibility", new string[0], new IMessage[0], null);
        }
    }
}
