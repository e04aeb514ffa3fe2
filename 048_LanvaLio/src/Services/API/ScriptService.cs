/*
 * Lists the scripts of the current database as MString values over the injected IConnection, in a
 * blocking form and a Task form that pass identical arguments.
 */
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using LanvaLio.Connection;
using LanvaLio.Messages;

namespace LanvaLio.Services.API
{
    internal sealed class ScriptService : IScriptService
    {
        public ScriptService(IConnection pConnection)
        {
            Connection   = pConnection;
        }

        #region IScriptService

        public IConnection Connection { get; }

        /// <summary>
        /// The path has no placeholders besides {database} and the call sends no query values, so
        /// all four arrays are empty and the full list is requested in one call.
        /// </summary>
        public System.Collections.Generic.IList<MString> Search()
        {
            return Connection.SendGet<System.Collections.Generic.IList<MString>>("/database/code({database})/script", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        public Task<System.Collections.Generic.IList<MString>> SearchAsync()
        {
            return Connection.SendGetAsync<System.Collections.Generic.IList<MString>>("/database/code({database})/script", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        #endregion  //  IScriptService
    }
}
