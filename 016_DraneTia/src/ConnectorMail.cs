using IPSxCore;

namespace DraneTia
{
    /// <summary>
    /// The mail connector plug-in made by ConnectorMailFactory. The console and the batch service
    /// set IsPegasusMode, which makes the settings keep their own MAPI/SMTP choice instead of the
    /// shared provider lists.
    /// </summary>
    public class ConnectorMail : Plugin
    {
        public static bool IsPegasusMode { get; set; }

        public override PluginFactory Factory
        {
            get { return ConnectorMailFactory.Instance; }
        }

        public override IPluginContext Begin(Settings settings)
        {
            return new ConnectorMailContext(settings as ConnectorMailSettings);
        }
    }

    /// <summary>The state of one mail connector run: its settings.</summary>
    public class ConnectorMailContext : IPluginContext
    {
        public ConnectorMailContext(ConnectorMailSettings settings)
            : base(settings)
        {
        }

        public new ConnectorMailSettings Settings
        {
            get { return (ConnectorMailSettings)base.Settings; }
        }
    }
}
