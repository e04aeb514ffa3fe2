using TorroVan.LowLevel;
using TorroVan.Messages;
using System.Collections.Generic;

namespace TorroVan.Services.Proprietary
{
    /// <summary>
    /// IScript implementation
    /// </summary>
    internal sealed class ScriptProprietaryService : IScriptService
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pConnection">HTTP connection</param>
        public ScriptProprietaryService(ConnectionWeb pConnection)
        {
            // Script calls are scoped to this connection's database.
            Connection = pConnection;
        }

        /// <summary>
        /// HTTP connection
        /// </summary>
        public ConnectionWeb Connection { get; }

        /// <summary>
        /// Returns the list of available scripts
        /// </summary>
        /// <returns>Returns the list of the scripts available on the server</returns>
        public IList<MString> Search()
        {
            // No format or criteria are sent, and each script comes back as a single string, not
            // an info object.
            return Connection.SendGet<IList<MString>>("/database/code({database})/script", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }
    }
}
