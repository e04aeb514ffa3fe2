/*
 * Reads and writes one settings resource for the current database through the shared connection.
 * Each operation comes as a blocking call and a task-returning twin, and both send the same
 * request to the same path. Loading is a GET with no path or query arguments. Saving is a PUT
 * whose body is the settings data object, and its reply is read as an untyped object.
 */
using System.Threading.Tasks;
using LanvaLio.Connection;
using LanvaLio.Messages;

namespace LanvaLio.Services.API
{
    internal sealed class APSuiteApplicationService : IAPSuiteApplicationService
    {
        public APSuiteApplicationService(IConnection pConnection)
        {
            Connection = pConnection;
        }

        public IConnection Connection { get; }

        public MAPSuiteApplicationSettings LoadSettings()
        {
            return Connection.SendGet<MAPSuiteApplicationSettings>(@"/database/code({database})/apsuiteapplication/settings", new string[] {}, new IMessage[] {}, new string[] {}, new IMessage[] {});
        }

        public Task<MAPSuiteApplicationSettings> LoadSettingsAsync()
        {
            return Connection.SendGetAsync<MAPSuiteApplicationSettings>(@"/database/code({database})/apsuiteapplication/settings", new string[] {}, new IMessage[] {}, new string[] {}, new IMessage[] {});
        }

        /// <summary>
        /// Save takes the data type, not the full settings type that Load returns.
        /// </summary>
        public void SaveSettings(MAPSuiteApplicationSettingsData pSettings)
        {
            Connection.SendPut<object>(@"/database/code({database})/apsuiteapplication/settings", new string[] {}, new IMessage[] {}, pSettings);
        }

        public Task SaveSettingsAsync(MAPSuiteApplicationSettingsData pSettings)
        {
            return Connection.SendPutAsync<object>(@"/database/code({database})/apsuiteapplication/settings", new string[] {}, new IMessage[] {}, pSettings);
        }
    }
}
