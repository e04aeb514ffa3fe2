/*
 * Drives OAuth sign-in to a cloud storage target as a wizard page bound directly to the shared
 * settings object. The constructor fills the provider name into the group headers. Load fetches
 * stored logins and then runs Initialize on the UI thread, which picks the OAuth user and starts
 * Connect when a token or an empty login is present. The sign-in and sign-out buttons and the
 * login combo box change Settings.Login and rerun Initialize, and the page only lets the wizard
 * advance once Settings.Authorized is true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using RenvaVel;
using DrareNo;
using WPFLocalizeExtension.Engine;

namespace DraneTia
{
    /// <summary> Interaction logic for ConnectToCloud.xaml </summary>
    public partial class ConnectToCloud : WizardPageControl
    {
        public ConnectorDrareNoSettings Settings { get; set; }

        public override string GetDescription()
        {
            return Babl.GetString( "WizardConnectToCloud" );
        }

        public ConnectToCloud(ConnectorDrareNoSettings settings)
        {
            Settings = settings;
            DataContext = Settings;

            InitializeComponent();

            if (Settings != null)
                SetStrings( Settings.Target );
        }

        /// <summary>
        /// Maps the target to a provider name for the headers; an unknown target leaves the name
        /// empty, so the formatted titles just omit it.
        /// </summary>
        private void SetStrings( string target )
        {
            // default is oauth - login
            string cloud = string.Empty;

            if (TargetsEx.Is( target, Targets.Box ))
            {
                cloud = "Box";
            }
            else if (TargetsEx.Is( target, Targets.Dropbox ))
            {
                cloud = "Dropbox";
            }
            else if (TargetsEx.Is( target, Targets.Evernote ))
            {
                cloud = "Evernote";
            }
            else if (TargetsEx.Is( target, Targets.GoogleDrive ))
            {
                cloud = "Google Drive";
            }
            else if (TargetsEx.IsIn( target, Targets.OneDrive, Targets.SharePoint365 ))
            {
                cloud = "Microsoft";
            }

            // Google Drive is the only target whose warning uses a different name ("Google") from
            // the title ("Google Drive"); every other target uses the same name for both.
            var warning = TargetsEx.Is( target, Targets.GoogleDrive ) ? "Google" : cloud;

            // A chained assignment, so the sign-in and authorizing groups show the same title.
            grpSignIn.Header = 
            grpAuthorizing.Header = string.Format(Babl.GetString("SignInTitle"), cloud);
            grpSignOut.Header = string.Format(Babl.GetString("SignOutTitle"), cloud);
            txtSignInPending.Text = string.Format(Babl.GetString("SignInPendingTitle"), cloud);
            txtSignInWarning.Text = string.Format(Babl.GetString("SignInWarning"), cloud, warning);
        }

        /// <summary>
        /// Unlike the other connection pages, Save does not connect; it only reports the error left
        /// by the last sign-in attempt and returns Settings.IsValid.
        /// </summary>
        public override bool Save( Dispatcher dispatcher, out string error )
        {
            error = null;

            var result = Settings.Config.GetLastError();
            if (result.Code != ErrorCode.SUCCESS)
                if (result.Level == ErrorLevel.ERROR) error = Settings.GetErrorMessage( result );

            return Settings.IsValid;
        }

        public override bool IsValid()
        {
            return Settings.Authorized;
        }

        public override bool Load( Dispatcher dispatcher, out string error )
        {
            error = null;

            // connects by getLogins(sync=false)
            var result = Settings.GetLoginsFromAsync( dispatcher );

            // This checks the control's own Dispatcher, not the dispatcher argument, because
            // Initialize touches cbxLogin and must run on the UI thread.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke( new Action( Initialize ) );
                return result;
            }

            Initialize();
            return result;
        }

        public void Initialize()
        {
            // With no token, the authorization flags are reset to the signed-out state before any
            // login is chosen.
            if (!Settings.HasToken)
            {
                Settings.Authorized = false;
                Settings.Unauthorized = true;
                Settings.AuthorizationPending = false;
            }

            if (!string.IsNullOrEmpty( Settings.Login ))
            {
                Settings.SetConfigParameter( "oauthUser", Settings.Login );
                cbxLogin.SelectedItem = Settings.Login;
            }
            else
            {
                // force using stored token: uses default (last) slot!?
                Settings.SetConfigParameter( "oauthUser" );

                // token is stored but not parsed from slot: select slot and update authorization state... 
                if (Settings.Login == null)
                {
                    if (cbxLogin.Items.Count > 0)
                    {
                        // The handler is detached while the last entry is selected; otherwise
                        // CbxLogin_OnSelectionChanged would set Login to an empty string, and the
                        // Connect check below would start a sign-in.
                        cbxLogin.SelectionChanged -= CbxLogin_OnSelectionChanged;
                        cbxLogin.SelectedIndex = cbxLogin.Items.Count - 1;
                        cbxLogin.SelectionChanged += CbxLogin_OnSelectionChanged;
                    }
                }
            }

            // first call - neither token nor login are available yet. 
            if (Settings.HasToken || Settings.Login == string.Empty)
                Settings.Connect();
        }

        public override bool CanNext()
        {
            return Settings.Authorized;
        }

        public override bool Validate()
        {
            Settings.ObjectType = new ObjectType( "Document", "Document" );
            return true;
        }

        private void Login_OnClick(object sender, RoutedEventArgs e)
        {
            // from empty to null to fetch name from authorization user
            if (Settings.Login == null) Settings.Login = string.Empty;

            Initialize();
        }

        private void Logout_OnClick(object sender, RoutedEventArgs e)
        {
            Settings.Login = null;

            // reset access_token and refresh_token - afterwards "Settings.HasToken" is false, thus last slot is used to restore name of user (we can't differ between initial call of Initialize and Logout state)
            Settings.Config.SetParameter( "oauthReset", "" );

            Initialize();
        }

        public override void Cancel()
        {
            Settings.Abort();
        }

        private void CbxLogin_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var cbxLogin = sender as ComboBox;
            if (cbxLogin != null)
            {
                // Picking the last entry clears the login. For example, with three items, index 2
                // gives an empty Login, while index 0 or 1 stores that item's text.
                if (cbxLogin.SelectedIndex < cbxLogin.Items.Count - 1)
                    Settings.Login = cbxLogin.SelectedItem as string;
                else
                    Settings.Login = string.Empty;
            }
        }
    }
}
