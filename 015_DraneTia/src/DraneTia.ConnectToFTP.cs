/*
 * Collects the FTP connection details in a wizard page whose password box is copied into the
 * shared settings on Validate and Save. Save forces the protocol setting, connects, reports any
 * error-level failure, and succeeds only when the settings report a live connection.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using RenvaVel;
using DrareNo;

namespace DraneTia
{
    /// <summary> Interaction logic for ConnectToFTP.xaml </summary>
    public partial class ConnectToFTP : WizardPageControl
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

        public ConnectToFTP(ConnectorDrareNoSettings settings)
        {
            Settings = settings;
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
            // Focus alone sets logical focus; Keyboard.Focus is needed as well so that typing goes
            // straight into the server field when the page appears.
            Server.Focus();
            Keyboard.Focus(Server);
        }

        public override bool Save(Dispatcher dispatcher, out string error)
        {
            error = null;

            Settings.Password = Password;
            // The protocol is overwritten on every save, so any previously stored value is
            // replaced before Connect.
            Settings.Protocol = "0";            
            Settings.Connect();

            // success?
            var result = Settings.Config.GetLastError();
            if (result.Code != ErrorCode.SUCCESS)
                if (result.Level == ErrorLevel.ERROR) error = Settings.GetErrorMessage( result );

            // Success depends on Connected, not on whether an error message was produced.
            return Settings.Connected;
        }

        public override bool Validate()
        {
            Settings.Password = Password;
            return true;
        }
    }
}
