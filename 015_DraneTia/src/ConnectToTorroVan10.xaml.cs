/*
 * Wizard page for a password and database connection. The constructor fills both boxes from
 * Settings. Load and Save copy the password back, store a non-empty database name through the
 * dispatcher and connect. Save fills the error text only when Connect returns false, and Validate
 * stores the database name even when the box is empty.
 */
using System.Windows;
using RenvaVel;
using DrareNo;

namespace DraneTia
{
    /// <summary>
    /// Interaction logic for ConnectToTorroVan10.xaml
    /// </summary>
    public partial class ConnectToTorroVan10 : WizardPageControl
    {
        public ConnectorDrareNoSettings Settings { get; set; }

        public string Password
        {
            get { return PasswordBox.Password; }
            set { PasswordBox.Password = value; }
        }

        public string Database
        {
            get { return DatabaseBox.Text; }
            set { DatabaseBox.Text = value; }
        }

        public ConnectToTorroVan10(ConnectorDrareNoSettings settings)
        {
            Settings = settings;

            DataContext = this;

            InitializeComponent();
            if (Settings != null)
            {
                Password = Settings.Password;
                Database = Settings.Database?.Name;
            }
            Loaded += OnLoaded;
        }

        public override bool Load(System.Windows.Threading.Dispatcher dispatcher, out string error)
        {
            error = null;
            Settings.Password = Password;
            // SetDatabase reads DatabaseBox, so it runs through the dispatcher. A null dispatcher
            // skips it, and Settings keeps its earlier database.
            dispatcher?.Invoke(SetDatabase);
            Settings.Connect();
            return true;
        }

        void SetDatabase()
        {
            // An empty box leaves Settings.Database as it was, whereas Validate replaces it every
            // time.
            if (!string.IsNullOrEmpty(Database))
            {
                Settings.Database = new Database(Database, Database);
            }
        }

        public override bool Save(System.Windows.Threading.Dispatcher dispatcher, out string error)
        {
            error = null;
            Settings.Password = Password;
            dispatcher?.Invoke(SetDatabase);
            // A failed Connect returns false at once. Error text is set only for sync-level errors
            // that are not warnings, so a failure can come back with a null error.
            if (!Settings.Connect())
            {
                ErrorMessage lastError = Settings.Config.GetLastError();
                if (lastError.Code != ErrorCode.ectWarning && lastError.Level == ErrorLevel.elSyncAll)
                {
                    error = Settings.GetErrorMessage(lastError);
                }

                return false;
            }

            // After Connect succeeds, the Connected flag still decides the result.
            return Settings.Connected;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            Server.Focus();
        }
        public override bool Validate()
        {
            Settings.Password = Password;
            // The text from the box is used for both constructor arguments, even when the box is
            // empty.
            Settings.Database = new Database(Database, Database);
            return true;
        }

    }
}
