/*
 * Wizard page for a server and database connection that signs in with tokens. cbxLogin holds login
 * names, and its last item maps to an empty Login. The chosen login is passed on as the oauthUser
 * config parameter. Initialize aligns the authorization flags and the combo box with Settings, and
 * connects when a token exists or Login is empty. Initialize runs from Load and from the sign-in
 * and sign-out buttons. Leaving the server box or the database box fetches the logins again for
 * the current values.
 */
using System.Windows;
using System.Windows.Controls;
using RenvaVel;
using DrareNo;
using WPFLocalizeExtension.Engine;

namespace DraneTia
{
    /// <summary>
    /// Interaction logic for ConnectToLanvaLio.xaml
    /// </summary>
    public partial class ConnectToLanvaLio : WizardPageControl
    {
        public ConnectorDrareNoSettings Settings { get; set; }

        public string Database
        {
            get { return DatabaseBox.Text; }
            set { DatabaseBox.Text = value; }
        }

        public ConnectToLanvaLio(ConnectorDrareNoSettings settings)
        {
            Settings = settings;

            DataContext = this;

            InitializeComponent();
            if (Settings != null)
            {
                Database = Settings.Database?.Name;
            }

            // Headers and texts come from localized format strings with the name inserted;
            // SignInWarning takes it twice.
            grpSignIn.Header = grpAuthorizing.Header = string.Format(Babl.GetString("SignInTitle"), "LanvaLio");
            grpSignOut.Header = string.Format(Babl.GetString("SignOutTitle"), "LanvaLio");
            txtSignInPending.Text = string.Format(Babl.GetString("SignInPendingTitle"), "LanvaLio");
            txtSignInWarning.Text = string.Format(Babl.GetString("SignInWarning"), "LanvaLio", "LanvaLio");
            Loaded += OnLoaded;
        }

        public override bool Load(System.Windows.Threading.Dispatcher dispatcher, out string error)
        {
            error = null;
            // SetDatabase reads DatabaseBox, so it runs through the dispatcher. With a null
            // dispatcher the database is not updated here.
            dispatcher?.Invoke(SetDatabase);
            Settings.SetConfigParameter("server", Settings.Server);
            bool ret =  Settings.GetLoginsFromAsync(dispatcher);
            // Load may run off the UI thread. Initialize reads and sets cbxLogin, so it is sent to
            // this page's dispatcher when the caller is not on it.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(Initialize);
                return ret;
            }

            Initialize();
            return ret;
        }

        public void Initialize()
        {
            // Without a token the flags are reset to the signed-out state: not authorized and not
            // pending.
            if (!Settings.HasToken)
            {
                Settings.Authorized = false;
                Settings.Unauthorized = true;
                Settings.AuthorizationPending = false;
            }

            if (!string.IsNullOrEmpty(Settings.Login))
            {
                Settings.SetConfigParameter("oauthUser", Settings.Login);
                cbxLogin.SelectedItem = Settings.Login;
            }
            else
            {
                Settings.SetConfigParameter("oauthUser", null);
                if (string.IsNullOrEmpty(Settings.Login) && cbxLogin.Items.Count > 0)
                {
                    // The handler is detached so that Login stays null. The handler would set
                    // Login to empty for the last item, and an empty Login makes the check below
                    // connect.
                    cbxLogin.SelectionChanged -= CbxLogin_OnSelectionChanged;
                    cbxLogin.SelectedIndex = cbxLogin.Items.Count - 1;
                    cbxLogin.SelectionChanged += CbxLogin_OnSelectionChanged;
                }
            }

            // Connects with a stored token, or when Login is exactly empty, as set by the sign-in
            // button or the last list item. A null Login, as after sign-out, does not connect
            // without a token.
            if (Settings.HasToken || Settings.Login == string.Empty)
            {
                Settings.Connect();
            }
        }

        public override bool IsValid()
        {
            return Settings.Authorized;
        }
        public override bool Validate()
        {
            Settings.Database = new Database(Database, Database);
            Settings.ObjectType = new ObjectType("Document", "Document");
            return true;
        }

        private void Login_OnClick(object sender, RoutedEventArgs e)
        {
            // A null Login becomes empty so that Initialize connects even without a token.
            if (Settings.Login == null)
            {
                Settings.Login = string.Empty;
            }

            Initialize();

        }

        private void Logout_OnClick(object sender, RoutedEventArgs e)
        {
            // Login is cleared to null and the config is told to reset, so Initialize connects
            // only if a token is still reported.
            Settings.Login = null;
            Settings.Config.SetParameter("oauthReset", "");

            Initialize();
        }

        public override void Cancel()
        {
            Settings.Abort();
        }

        private void CbxLogin_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender is ComboBox cb)
            {
                // Each item except the last is a login name. Example: with three items, index 1
                // sets Login to that name and passes it as oauthUser, while index 2 sets Login to
                // empty and leaves oauthUser as it is.
                if (cb.SelectedIndex < cb.Items.Count - 1)
                {
                    Settings.Login = cb.SelectedItem as string;
                    Settings.SetConfigParameter("oauthUser", Settings.Login);
                }
                else
                {
                    Settings.Login = string.Empty;
                }
            }
        }

        void SetDatabase()
        {
            if (!string.IsNullOrEmpty(Database))
            {
                Settings.Database = new Database(Database, Database);
            }
        }

        public override bool Save(System.Windows.Threading.Dispatcher dispatcher, out string error)
        {
            error = null;
            dispatcher?.Invoke(SetDatabase);
            ErrorMessage lastError = Settings.Config.GetLastError();
            if (lastError.Code != ErrorCode.ectWarning && lastError.Level == ErrorLevel.elSyncAll)
            {
                error = Settings.GetErrorMessage(lastError);
            }

            // The result comes from Settings.IsValid rather than from the error check, so an error
            // message can come back with either result.
            return Settings.IsValid;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            Server.Focus();
        }

        private void DatabaseBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
            GetLogins();
        }

        private void Server_OnLostFocus(object sender, RoutedEventArgs e)
        {
            GetLogins();
        }

        /// <summary>
        /// The server and database are pushed into Settings before asking for logins, so the list
        /// matches what the boxes hold now.
        /// </summary>
        private void GetLogins()
        {
            Settings.SetConfigParameter("server", Settings.Server);
            SetDatabase();
            Settings.GetLogins();
        }
    }
}
