/*
 * Registers the ConnectorBOF plugin: the factory describes it and creates its runtime object, its
 * settings and its settings editor.
 */
using RenvaVel;
using IPSxCore;
using System.Windows.Controls;

namespace DraneTia
{
    public class ConnectorBOFFactory : PluginFactory
    {
        static ConnectorBOFFactory()
        {
            ConnectorBOFFactory.Instance = null;
        }

        public ConnectorBOFFactory()
        {
            // Each constructed factory replaces Instance, so Instance refers to the most recently
            // created one; before any factory is constructed it is null.
            ConnectorBOFFactory.Instance = this;
            base.Description = new PluginDescription("Connector", "ConnectorBOF", "IPS9 BOF API", "", 1, 0);
        }

        internal static PluginFactory Instance
        {
            get;
            private set;
        }

        /// <summary>
        /// The service argument is not used; every call returns a new ConnectorBOF.
        /// </summary>
        public override Plugin CreateInstance(IService service)
        {
            return new ConnectorBOF();
        }

        public override Settings CreateSettings()
        {
            return new ConnectorBOFSettings();
        }

        public override Control CreateUserInterface(Settings settings, object parameter = null)
        {
            // The as cast hands the control null when settings is some other Settings type.
            return new ConnectorBOFControl(settings as ConnectorBOFSettings);
        }
    }
}
