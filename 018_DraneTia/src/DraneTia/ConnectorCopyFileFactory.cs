/*
 * Provides the "Copy file" connector: the factory builds the ConnectorCopyFile plugin, its
 * settings object and the editing control, which gets those settings cast to
 * ConnectorCopyFileSettings, or null when they are another type.
 */
using System.Windows.Controls;
using IPSxCore;

namespace DraneTia
{
    public class ConnectorCopyFileFactory : PluginFactory
    {
        public ConnectorCopyFileFactory()
        {
            // Each construction replaces the static Instance that plugins return.
            Instance = this;

            Description = new PluginDescription("Connector", "ConnectorCopyFile", "Copy file", "", 1, 0);
        }

        internal static PluginFactory Instance { get; private set; }

        public override Plugin CreateInstance(IService service)
        {
            return new ConnectorCopyFile();
        }

        public override Settings CreateSettings()
        {
            return new ConnectorCopyFileSettings();
        }

        public override Control CreateUserInterface(IPSxCore.Settings settings, object parameter = null)
        {
            return new ConnectorCopyFileControl(settings as ConnectorCopyFileSettings);
        }
    }
}
