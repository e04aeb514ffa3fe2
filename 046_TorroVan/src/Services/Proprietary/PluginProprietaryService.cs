using TorroVan.LowLevel;
using TorroVan.Messages;
using System.Collections.Generic;

namespace TorroVan.Services.Proprietary
{
    /// <summary>
    /// IPlugin implementation
    /// </summary>
    internal sealed class PluginProprietaryService : IPluginService
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pConnection">HTTP connection</param>
        public PluginProprietaryService(ConnectionWeb pConnection)
        {
            // All plugin calls below are scoped to the database of this connection.
            Connection = pConnection;
        }

        /// <summary>
        /// HTTP connection
        /// </summary>
        public ConnectionWeb Connection { get; }

        /// <summary>
        /// Counts the number of plugins
        /// </summary>
        /// <returns>Returns the number of plugins on the server</returns>
        public MInteger Count()
        {
            // Count and Search share this route. Only the format value differs: "count" here,
            // "info" in Search.
            return Connection.SendGet<MInteger>("/database/code({database})/plugin", new string[0], new IMessage[0], new string[1] { "format" }, new IMessage[1] { new MCode("count") });
        }

        /// <summary>
        /// Returns the list of registered plugins
        /// </summary>
        /// <returns>Returns the list of plugins on the server</returns>
        public IList<MPluginInfo> Search()
        {
            // No criteria are sent, so the result covers every registered plugin.
            return Connection.SendGet<IList<MPluginInfo>>("/database/code({database})/plugin", new string[0], new IMessage[0], new string[1] { "format" }, new IMessage[1] { new MCode("info") });
        }

        /// <summary>
        /// Loads a plugin
        /// </summary>
        /// <param name="pPluginCode">Plugin code</param>
        /// <returns>Returns the requested plugin information for administrative use</returns>
        public MPluginInfo LoadAdmin(MCode pPluginCode)
        {
            // The "/admin" suffix picks the administrative view. LoadPublic reaches the same item
            // with "/public".
            return Connection.SendGet<MPluginInfo>("/database/code({database})/plugin/code({pluginCode})/admin", new string[1] { "pluginCode" }, new IMessage[1] { pPluginCode }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Loads a plugin
        /// </summary>
        /// <param name="pPluginCode">Plugin code</param>
        /// <returns>Returns the requested plugin information for public use</returns>
        public MPluginInfo LoadPublic(MCode pPluginCode)
        {
            // This returns the same message type as LoadAdmin, but the "/public" suffix picks the
            // public view.
            return Connection.SendGet<MPluginInfo>("/database/code({database})/plugin/code({pluginCode})/public", new string[1] { "pluginCode" }, new IMessage[1] { pPluginCode }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Updates a plugin
        /// </summary>
        /// <param name="pPlugin">Plugin code</param>
        /// <param name="pPluginConfiguration">Plugin configuration</param>
        public void Update(MCode pPlugin, MPluginConfiguration pPluginConfiguration)
        {
            // Only "plugin" is bound by name here.
            Connection.SendPost<object>("/database/code({database})/plugin/code({plugin})", new string[1] { "plugin" }, new IMessage[1] { pPlugin }, pPluginConfiguration);
        }

        /// <summary>
        /// Enables a plugin
        /// </summary>
        /// <param name="pPlugin">Plugin code</param>
        public void Enable(MCode pPlugin)
        {
            // This shares the Update template and binding, adding an "/enable" suffix. The body is
            // null.
            Connection.SendPost<object>("/database/code({database})/plugin/code({plugin})/enable", new string[1] { "plugin" }, new IMessage[1] { pPlugin }, null);
        }

        /// <summary>
        /// Disable a plugin
        /// </summary>
        /// <param name="pPlugin">Plugin code</param>
        public void Disable(MCode pPlugin)
        {
            // This mirrors Enable, with a "/disable" suffix. The body is null.
            Connection.SendPost<object>("/database/code({database})/plugin/code({plugin})/disable", new string[1] { "plugin" }, new IMessage[1] { pPlugin }, null);
        }
    }
}
