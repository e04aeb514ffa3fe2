/*
 * Registers the mail connector with the plugin host. The constructor stores the factory in the
 * static Instance property. ConnectorMailSettings passes that property to its base constructor, so
 * a factory must be built before any settings. The Create methods return a new plugin, new
 * settings, or an EmailOutputControl bound to the given settings.
 */
using System.Windows.Controls;
using IPSxCore;

namespace DraneTia
{
    public class ConnectorMailFactory : PluginFactory
    {
        public ConnectorMailFactory()
        {
            Instance = this;
            Description = new PluginDescription("Connector", "ConnectorMail", "Mail services", "Provides mail services (v2)", 1, 0);
        }

        static ConnectorMailFactory()
        {
            Instance = null;
        }

        internal static PluginFactory Instance
        {
            get;
            private set;
        }

        public override Plugin CreateInstance(IService service)
        {
            return new ConnectorMail();
        }

        public override Settings CreateSettings()
        {
            return new ConnectorMailSettings();
        }

        public override Control CreateUserInterface(Settings settings, object parameter = null)
        {
            return new EmailOutputControl(settings as ConnectorMailSettings);
        }
    }
}
