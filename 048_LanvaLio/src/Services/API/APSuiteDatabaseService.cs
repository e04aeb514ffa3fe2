/*
 * Starts installation of a named database configuration by posting install options to the install
 * sub-path of that entry, in blocking and task-returning forms.
 */
using System.Threading.Tasks;
using LanvaLio.Connection;
using LanvaLio.Messages;

namespace LanvaLio.Services.API
{
    internal sealed class APSuiteDatabaseService : IAPSuiteDatabaseService
    {
        public APSuiteDatabaseService(IConnection pConnection)
        {
            Connection = pConnection;
        }

        public IConnection Connection { get; }

        public void Install(MCode pApsuitedatabase, MDatabaseConfigurationInstallOptions pInstallOptions)
        {
            // pApsuitedatabase fills the {apsuitedatabase} segment and pInstallOptions becomes the
            // POST body; the reply is read as an untyped object, and the blocking form discards
            // it.
            Connection.SendPost<object>(@"/database/code({database})/apsuitedatabase/code({apsuitedatabase})/install", new[] {@"apsuitedatabase"}, new IMessage[] {pApsuitedatabase}, pInstallOptions);
        }

        public Task InstallAsync(MCode pApsuitedatabase, MDatabaseConfigurationInstallOptions pInstallOptions)
        {
            return Connection.SendPostAsync<object>(@"/database/code({database})/apsuitedatabase/code({apsuitedatabase})/install", new[] {@"apsuitedatabase"}, new IMessage[] {pApsuitedatabase}, pInstallOptions);
        }
    }
}
