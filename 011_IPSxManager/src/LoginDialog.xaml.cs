using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using RenvaVel;
using IPSxCore;
using CyvaTixApi;
using WPFLocalizeExtension.Engine;
using Engine = WPFLocalizeExtension.Engine;
using ManagedProjectServiceFacade = CyvaTixApi.ManagedProjectServiceFacade;

namespace IPSxManager
{
	/// <summary>
	/// Logique d'interaction pour LoginDialog.xaml
	/// </summary>
	public partial class LoginDialog
	{
		/// <summary>
		/// Static state is shared by all dialogs. _dialog must be assigned before the dialog shows,
		/// because Loaded and IsValid dereference it.
		/// </summary>
		static bool startLogin = true;
		bool isUserConnected = false;
		static ContentDialog _dialog;
		static bool _isCancelled;

		public LoginDialog()
		{
			DataContext = this;
			InitializeComponent();
		}

		public IManagedProjectService CurrentService { get; set; }
		public static string Username { get; private set; }
		public static string Password { get; private set; }


        /// <summary>
        /// Returns false on cancel and sets _isCancelled, so callers can tell a cancel apart from
        /// rejected credentials.
        /// </summary>
        static bool? ShowDialog(IManagedProjectService service, string username, string description = null)
		{
			Theme.Apply("RibbonLightStyle", -0.30f);
			_isCancelled = false;
			LoginDialog dlg = new LoginDialog();
			if (!string.IsNullOrEmpty(username))
			{
				dlg.UsernameBox.Text = username;
				// Puts the caret after the prefilled name.
				dlg.UsernameBox.Select(dlg.UsernameBox.Text.Length, 0);
			}
			dlg.CurrentService = service;
            _dialog = new ContentDialog(dlg, Engine.Babl.GetString("Login2"), ScrollBarVisibility.Auto, ScrollBarVisibility.Auto, true, true, true, false, null, true)
            {
                Width = 400,
                SizeToContent = SizeToContent.Height,
                ResizeMode = ResizeMode.NoResize,
                Description = description,
                WindowStartupLocation = WindowStartupLocation.CenterScreen
            };

            if (_dialog.ShowDialog() == false)
			{
				_isCancelled = true;
				return false;
			}
			// The typed credentials stay in the static properties after the dialog closes, even
			// when Login fails.
			Username = dlg.UsernameBox.Text;
			Password = dlg.PasswordBox.Password;
			dlg.isUserConnected = service.Login(Username, Password, true) != null;
			return dlg.isUserConnected;
		}

        /// <summary>
        /// Queued at Input priority so activation and focus run after the window has been shown.
        /// </summary>
        private void LoginDialog_Loaded(object sender, RoutedEventArgs e)
        {
            // work around issue with activation when started as secondary instance of disabled application
            _dialog.Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() =>
            {
                // work around issue with activation when started as secondary instance of disabled application
                _dialog.Activate();
                Keyboard.Focus(UsernameBox);
                _dialog.Focus();
                _dialog.Topmost = true;
            }));
        }

		/// <summary>
		/// Returns false for a null or local service, true when security is disabled, null when the
		/// remote connection cannot be opened, and otherwise whether the dialog login succeeded.
		/// </summary>
		public static bool? ServerLogin(IManagedProjectService service)
		{
			if (service == null) return false;

			bool localOnly = service is ManagedProjectLocalService;
			if (localOnly) return false;

			if (!SecurityManager.SecurityEnabled)
			{
				SecurityManager.Login(null, null, null);
				return true;
			}

			var settings = ManagedProjectServiceSettings.Settings;
			

			// default return value
			bool retResult = false;
			string ex_message = String.Empty;

			// remote server selected
			ManagedProjectRemoteService remoteService = (ManagedProjectRemoteService)service;

			// attempt to open remote server connection
			if (!remoteService.Open())
			{
				CMessageBox.Show(remoteService.ConnectionError, Engine.Babl.GetString("ConnectionError"), eMessageBoxButton.OK, eMessageBoxImage.Error);
				return null;
			}
			// Load remote user data.
			ManagedProjectServiceFacade.ProjectManagerService?.CurrentConfiguration?.AccessControl?.LoadRemoteUser(false);


			// manage login process
			try
			{
				var result = ShowDialog(service, ManagedProjectServiceFacade.ProjectManagerService?.CurrentConfiguration?.RemoteUser?.Name, ex_message);
				if (result == true)
					retResult = true;
				else if (!_isCancelled)
					CMessageBox.Show(Engine.Babl.GetString("ErrInvalidCredentials"), Engine.Babl.GetString("ConnectionError"), eMessageBoxButton.OK, eMessageBoxImage.Error);
			}
			catch (Exception e)
			{
				ex_message = e.Message;
				retResult = false;
			}

			// show exception message if login did not succeed
			if ((!retResult) && (!String.IsNullOrEmpty(ex_message)))
			{
				CMessageBox.Show(ex_message, Engine.Babl.GetString("ConnectionError"), eMessageBoxButton.OK, eMessageBoxImage.Error);
			}

			if (String.IsNullOrEmpty(ex_message))
				SecurityManager.Logout(service);

			return retResult;
		}


		/// <summary>
		/// Returns null when no service is available or the dialog yields null. Auto-logon uses the
		/// stored user with an empty password. A login the dialog's service refuses is shown and asked
		/// again; a cancel returns false.
		/// </summary>
		public static bool? Login()
		{
			if (SecurityManager.SecurityEnabled)
			{
				// Obtain service to manage
				var service = !ManagedProjectServiceSettings.Settings.UseRemoteServer
								? ManagedProjectServiceFacade.LocalService
								: ManagedProjectServiceFacade.RemoteService as IManagedProjectService;

				if (service == null)
					return null;

				// default return value
				bool success = false;

				try
				{
					// test for automatic login
					if (ManagedProjectServiceFacade.AllowAutoLogon)
					{
						if (ManagedProjectServiceSettings.Settings.UseRemoteServer)
						{
							// A remote user marked as recipient counts as logged in without
							// calling Login.
							if (ManagedProjectServiceFacade.ProjectManagerService.CurrentConfiguration.RemoteUser != null && ManagedProjectServiceFacade.ProjectManagerService.CurrentConfiguration.RemoteUser.IsRecipient)
							{
								success = true;
							}
							else
							{
								success = SecurityManager.Login(service, UserSettings.Current.AutoLoggedUser, "", true);
							}
						}
						else
							success = SecurityManager.Login(service, UserSettings.Current.AutoLoggedUser, "", true);
					}
				}
				catch(Exception ex)
				{
					// Matches the exact message text. Clearing the stored user means the dialog
					// opens with no prefilled name.
					if (ex.Message == "Error: unknown user.")
					{
						UserSettings.Current.AutoLoggedUser = null;
					}
				}

				// automatic login is OK
				if (success)
					return true;

				// automatic login failed, ask for login with name/password; a login the service refuses (wrong
				// password, unknown or inactive user) shows its message as ServerLogin does and the dialog asks again:
				// the local service refuses by throwing, the remote one by answering null (false, not cancelled)
				while (true)
				{
					try
					{
						var result = ShowDialog(service, UserSettings.Current.AutoLoggedUser);
						if (result == false && !_isCancelled)
							throw new Exception(Engine.Babl.GetString("ErrInvalidCredentials"));
						return result;
					}
					catch (Exception ex)
					{
						CMessageBox.Show(ex.Message, Engine.Babl.GetString("ConnectionError"), eMessageBoxButton.OK, eMessageBoxImage.Error);
					}
				}
			} 
			SecurityManager.Login(null, null, null);
			return true;
		}

		/// <summary>
		/// Loops until a login succeeds, ignoring exceptions. It returns false only when the dialog
		/// is cancelled.
		/// </summary>
		public static bool ChangeUser()
		{
			
		    bool loginSuccess = false;
		    while (!loginSuccess)
		    {
                try
                {
                    LoginDialog dlg = new LoginDialog();
                   
                    _dialog = new ContentDialog(dlg, Engine.Babl.GetString("Login2"), ScrollBarVisibility.Auto, ScrollBarVisibility.Auto, true, true, true, false, null, true)
                    {
                        Width = 400,
                        SizeToContent = SizeToContent.Height,
                        ResizeMode = ResizeMode.NoResize,
                        WindowStartupLocation = WindowStartupLocation.CenterScreen
                    };
                    
                    if (_dialog.ShowDialog() == false)
                        return false;
                    Username = dlg.UsernameBox.Text;
                    Password = dlg.PasswordBox.Password;
                    if (ManagedProjectServiceSettings.Settings.UseRemoteServer && !ManagedProjectServiceFacade.Offline)
                        loginSuccess = SecurityManager.Login(ManagedProjectServiceFacade.RemoteService, Username, Password, true);
                    else
                        loginSuccess = SecurityManager.Login(ManagedProjectServiceFacade.LocalService, Username, Password, true);
                }
                catch (Exception)
                {
                }
            }
		    return true;
		}

		public override bool IsValid()
		{
			// the validation does not prevent closing the window
			// we use its result to deactivating/activating control buttons
			// all this work around is need because the validation also prevents from closing
			// the dialog window when it is programmatically closed
			if (!_dialog.IsActive)
			{
				return false;
			}
			// A username containing a backslash disables the password field.
			PasswordBox.IsEnabled = !UsernameBox.Text.Contains("\\");
			return true;
		}

		public override bool CanCancel()
		{
			return true;
		}



        /// <summary>
        /// PasswordText gets a copy of the password taken at press time. HidePasswordButton sits in
        /// the same cell and is declared later, so it lies on top and receives the release or leave
        /// that hides it.
        /// </summary>
        private void ShowPasswordButton_OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            this.PasswordBox.Visibility = Visibility.Collapsed;
            this.PasswordText.Text = this.PasswordBox.Password;
            this.PasswordText.Visibility = Visibility.Visible;
            this.HidePasswordButton.Visibility = Visibility.Visible;
        }

        private void ShowPasswordButton_OnMouseUp(object sender, MouseButtonEventArgs e)
        {
            this.PasswordText.Visibility = Visibility.Collapsed;
            this.PasswordBox.Visibility = Visibility.Visible;
            this.PasswordBox.Focus();
            this.HidePasswordButton.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Leaving the image hides the password the same way as releasing the button, so it does
        /// not stay visible after the pointer moves off.
        /// </summary>
        private void ShowPasswordButton_OnMouseLeave(object sender, MouseEventArgs e)
        {
            this.PasswordText.Visibility = Visibility.Collapsed;
            this.PasswordBox.Visibility = Visibility.Visible;
            this.PasswordBox.Focus();
            this.HidePasswordButton.Visibility = Visibility.Hidden;
        }

    }
}
