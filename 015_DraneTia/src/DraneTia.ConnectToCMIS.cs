/*
 * Collects the connection details for a CMIS repository in a wizard page that edits a shared
 * ConnectorDrareNoSettings object. The password box is not data-bound, so its value is copied into
 * the settings on Validate and again on Save. Save then connects and turns the configuration's
 * last error into the wizard's error text.
 */
using System.Windows;
using System.Windows.Threading;
using RenvaVel;
using DrareNo;

namespace DraneTia
{
    /// <summary> Interaction logic for ConnectToCMIS.xaml </summary>
    public partial class ConnectToCMIS : WizardPageControl
    {
        public ConnectorDrareNoSettings Settings { get; set; }

        public string Password
        {
            get { return PasswordBox.Password; }
            set { PasswordBox.Password = value; }
        }

        public ConnectToCMIS(ConnectorDrareNoSettings settings)
        {
            Settings = settings;
            // The page itself is the binding source, so XAML bindings reach the settings through
            // the Settings property.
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
        }

        public override bool Save(Dispatcher dispatcher, out string error)
        {
            error = null;

            Settings.Password = Password;
            // Connect must come after the password copy, or it would use the previously stored
            // password.
            Settings.Connect();

            // success?
            var result = Settings.Config.GetLastError();
            if (result.Code != ErrorCode.SUCCESS)
                if (result.Level == ErrorLevel.ERROR) error = Settings.GetErrorMessage( result );

            // The page result comes from Initialized, not from the error code.
            return Settings.Initialized;
        }

        public override bool Validate()
        {
            Settings.Password = Password;
            return true;
        }
    }
}
