/*
 * Wizard page that takes a password, connects to a document server and lists its databases. The
 * constructor binds the page to itself and copies the stored password into the password box. Load
 * and Save both copy the box's password into Settings, call Connect and start the asynchronous
 * database fetch on the given dispatcher. Save also requires a chosen database and turns the last
 * sync-level error that is not a warning into the page error.
 */
using System.Collections.ObjectModel;
using System.Windows;
using RenvaVel;
using DrareNo;

namespace DraneTia
{
    /// <summary>
    /// Interaction logic for ConnectToBRAROZODocumentServer.xaml.
    /// </summary>
    public partial class ConnectToBRAROZODocumentServer : WizardPageControl
    {
        public ConnectorDrareNoSettings Settings { get; set; }

        public string Password
        {
            get { return PasswordBox.Password; }
            set { PasswordBox.Password = value; }
        }
        /// <summary>
        /// Created empty and exposed for binding; nothing in this class adds items to it.
        /// </summary>
        public ObservableCollection<Database> Databases { get; }

        public ConnectToBRAROZODocumentServer(ConnectorDrareNoSettings settings)
        {
            Databases = new ObservableCollection<Database>();
            Settings = settings;

            // DataContext is set before InitializeComponent so the XAML bindings resolve against
            // this page as soon as they are created.
            DataContext = this;

            InitializeComponent();
            if (Settings != null)
            {
                 Password = Settings.Password;
            }

            Loaded += OnLoaded;
        }

        public override bool Load(System.Windows.Threading.Dispatcher dispatcher, out string error)
        {
            error = null;
            Settings.Password = Password;
            Settings.Connect();
            Settings.GetDatabasesFromAsync(dispatcher);
            return true;
        }

        public override bool Save(System.Windows.Threading.Dispatcher dispatcher, out string error)
        {
            error = null;
            Settings.Password = Password;
            Settings.Connect();
            Settings.GetDatabasesFromAsync(dispatcher);
            if (Settings.Database == null)
            {
                error = "Select a database";
            }
            else
            {
                ErrorMessage lastError = Settings.Config.GetLastError();
                // Only errors at level elSyncAll that are not warnings become the page error; any
                // other last error leaves error null.
                if (lastError.Code != ErrorCode.ectWarning && lastError.Level == ErrorLevel.elSyncAll)
                {
                    error = Settings.GetErrorMessage(lastError);
                }
            }

            // Success needs both a live connection and a chosen database. The error text alone
            // does not decide the result.
            return Settings.Connected && Settings.Database != null;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            Server.Focus();
        }

        public override bool Validate()
        {
            Settings.Password = Password;
            return true;
        }
   }
}
