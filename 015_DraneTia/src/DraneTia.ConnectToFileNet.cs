/*
 * Collects FileNet connection details in a wizard page that edits the shared settings object. The
 * unbound password box is copied into the settings on Validate and before connecting in Save. Save
 * succeeds only if the settings end up connected, and fills the error text for error-level
 * failures.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using RenvaVel;
using DrareNo;

namespace DraneTia
{
    /// <summary> Interaction logic for ConnectToFileNet.xaml </summary>
    public partial class ConnectToFileNet : WizardPageControl
    {
        public ConnectorDrareNoSettings Settings { get; set; }

        public override void SetFocus()
        {
            Server.Focus();
        }

        public string Password
        {
            get { return PasswordBox.Password; }
            set { PasswordBox.Password = value; }
        }

        public ConnectToFileNet(ConnectorDrareNoSettings settings)
        {
            Settings = settings;
            // Bindings resolve against the page, so the settings are reached through its Settings
            // property.
            DataContext = this;

            InitializeComponent();

            if (Settings != null)
            {
                Password = Settings.Password;
            }

            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            Server.Focus();
            Keyboard.Focus(Server);
        }

        public override bool Save(Dispatcher dispatcher, out string error)
        {
            error = null;

            Settings.Password = Password;
            Settings.Connect();

            // success?
            var result = Settings.Config.GetLastError();
            // A non-success code with a lower level leaves error null, even when Save then returns
            // false.
            if (result.Code != ErrorCode.SUCCESS)
                if (result.Level == ErrorLevel.ERROR) error = Settings.GetErrorMessage( result );

            return Settings.Connected;
        }

        public override bool Validate()
        {
            Settings.Password = Password;
            return true;
        }
    }
}
