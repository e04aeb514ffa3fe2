/*
 * A WPF settings panel where the user picks a project server, logs in, and switches the
 * application between local and remote project management, then is offered a restart. The
 * constructor wires the connect and disconnect commands, seeds the server list from the shared
 * settings and selects the current server. Connecting checks that the server is reachable, logs
 * in, and stores the server's groups, permissions, users and recipients under the local
 * repository. It then sets the remote flag in both settings objects and asks to restart.
 * Disconnecting clears those flags, logs out and also asks to restart. The static callbacks
 * supplied by the host must be set before either command runs, because both paths call them
 * directly.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using RenvaVel;
using CyvaTixApi;
using System.Collections.ObjectModel;
using System.Linq;
using WPFLocalizeExtension.Engine;
using System.IO;
using IPSxCore;
using System.Windows.Input;

namespace IPSxManager
{
    /// <summary>
    /// Interaction logic for ProjectManagerSettingsControl.xaml
    /// </summary>
    public partial class ProjectManagerSettingsControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Static hooks shared by every instance and assigned by the hosting window; they save
        /// settings, close the panel, disable the close-file button and refresh rules.
        /// </summary>
        static public Action CloseCallback { get; set; }
        static public Func<bool> SaveCallback { get; set; }
        static public Action DisableCloseFileButton { get; set; }
        static public Action UpdateRulesCallback { get; set; }

        readonly ManagedProjectServiceSettings _settings = ManagedProjectServiceSettings.Settings;

        public ProjectManagerSettingsControl()
        {
            // Connecting is enabled only while a server name is set; disconnecting is always
            // enabled.
            CommandBindings.Add(new CommandBinding(ProjectManagerCommands.ConnectServiceCommand, OnConnectService, CanConnectService));
            CommandBindings.Add(new CommandBinding(ProjectManagerCommands.DisconnectServiceCommand, OnDisconnectService, CanDisconnectService));

            // The XAML binds to this control's own Server property.
            DataContext = this;

            InitializeComponent();

            // Server starts as the current server's display name, or empty when there is none,
            // which leaves the list unselected and connect disabled.
            Server = CyvaTixApi.ManagedProjectServiceSettings.Settings.CurrentServer == null ? string.Empty : CyvaTixApi.ManagedProjectServiceSettings.Settings.CurrentServer.DisplayName;

            // A current server missing from the saved list is added so it can be shown; entries
            // match by host and port, not by name.
            if (CyvaTixApi.ManagedProjectServiceSettings.Settings.CurrentServer != null && !CyvaTixApi.ManagedProjectServiceSettings.Settings.Servers.Any(s => s.Host == CyvaTixApi.ManagedProjectServiceSettings.Settings.CurrentServer.Host && s.Port == CyvaTixApi.ManagedProjectServiceSettings.Settings.CurrentServer.Port))
            {
                CyvaTixApi.ManagedProjectServiceSettings.Settings.Servers.Add(CyvaTixApi.ManagedProjectServiceSettings.Settings.CurrentServer);
            }

            UpdateServerList();
        }

        private ObservableCollection<CustomContentSample> Samples { get; set; }

        /// <summary>
        /// Rebuilds the list as a new collection on every call, using the display name for both
        /// sample texts, then selects the first entry whose text equals Server, ignoring case.
        /// </summary>
        private void UpdateServerList()
        {
            Samples = new ObservableCollection<CustomContentSample>();

            foreach (var server in ManagedProjectServiceSettings.Settings.Servers)
            {
                Samples.Add(new CustomContentSample(server.DisplayName, server.DisplayName));
            }

            serverList.ItemsSource = Samples;

            if (String.IsNullOrEmpty(Server))
            {
                return;
            }

            foreach (var sample in Samples)
            {
                if (sample.CustomContent.Equals(Server, StringComparison.InvariantCultureIgnoreCase))
                {
                    serverList.SelectedItem = sample;
                    break;
                }
            }
        }

        private string _server;
        public string Server
        {
            get { return _server; }
            set
            {
                if (_server == value)
                {
                    return;
                }
                _server = value;
                OnPropertyChanged("Server");
            }
        }

        #region ProjectManagerService

        /// <summary>
        /// CanExecute keeps its default of false when Server is empty.
        /// </summary>
        void CanConnectService(object sender, CanExecuteRoutedEventArgs e)
        {
            if (!String.IsNullOrEmpty(Server))
            {
                e.CanExecute = true;
            }
        }

        void CanDisconnectService(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Pressing Enter connects only while the application is not already in remote mode.
        /// </summary>
        private void serverList_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return && !_settings.UseRemoteServer)
            {
                Connect();
            }
        }

        void OnConnectService(object sender, ExecutedRoutedEventArgs e)
        {
            Connect();
        }

        /// <summary>
        /// Both settings objects are switched to local before SaveCallback, so the saved state and
        /// the false passed to AskRestart reflect the disconnect.
        /// </summary>
        void OnDisconnectService(object sender, ExecutedRoutedEventArgs e)
        {
            _settings.UseRemoteServer = false;
            UserSettings.Current.UseRemoteServer = false;
            if (ManagedProjectServiceFacade.RemoteService != null)
            {
                ManagedProjectServiceFacade.RemoteService.Logout();
            }

            SaveCallback();
            CloseCallback();
            DisableCloseFileButton();
            AskRestart(_settings.UseRemoteServer);
            UpdateRulesCallback();

            // The shared remote user is forgotten after the callbacks, whether or not a restart
            // was accepted.
            ManagedProjectServiceFacade.ProjectManagerService.CurrentConfiguration.AccessControl.ForgetSharedRemoteUser();
        }

        void Connect()
        {
            if (String.IsNullOrEmpty(Server))
            {
                return;
            }

            var settings = ManagedProjectServiceSettings.Settings;

            bool firstLogin = false;

            var mpServer = new ManagedProjectServer(Server,settings.UseSsl);

            mpServer.Init();

            // An unreachable server shows its connection error and stops before any settings
            // change.
            mpServer.CheckAvailability();

            if (!mpServer.Available)
            {
                CMessageBox.Show(mpServer.ConnectionError, "ConnectionError".GetString());
                return;
            }

            // A server matching the current one by name and port counts as firstLogin:
            // CurrentServer is kept and the server is not added to the list again.
            if (settings.CurrentServer != null && settings.CurrentServer.Name == mpServer.Name && settings.CurrentServer.Port == mpServer.Port)
            {
                firstLogin = true;
            }

            if (!firstLogin)
            {
                settings.CurrentServer = mpServer;
            }

            ManagedProjectRemoteService serv = new ProjectManagerRemoteService(mpServer, settings.UseSsl);

            bool? loginSuccessfull = LoginDialog.ServerLogin(serv);

            // A dismissed dialog, which returns null, is treated like a failed login.
            if (loginSuccessfull == false || loginSuccessfull == null)
            {
                return;
            }

            // A newly used server is added to the list only when no entry already has its host and
            // port, and it then becomes the selected Server.
            if (!firstLogin && !ManagedProjectServiceSettings.Settings.Servers.Any(s => s.Host == mpServer.Host && s.Port == mpServer.Port))
            {
                settings.Servers.Add(mpServer);
                Server = mpServer.DisplayName;
                UpdateServerList();
            }

            // Remote mode is switched on only long enough to read the server's configuration and
            // is switched back off once the files are written; the persistent remote flag is set
            // afterwards.
            ManagedProjectServiceFacade.SetRemoteService(true);

            if (ManagedProjectServiceFacade.RemoteService == null)
            {
                RenvaVel.CMessageBox.Show(serv.ConnectionError, "ConnectionError".GetString());
                return;
            }

            // The server's configuration files go into a "Server" folder inside the local
            // repository, which is created if it is missing.
            var tempDirPath = Path.Combine(ProjectManager.LocalRepositoryPath, "Server");

            if (!Directory.Exists(tempDirPath))
            {
                Directory.CreateDirectory(tempDirPath);
            }

            var pm = ManagedProjectServiceFacade.RemoteService.ProjectManagerService.CurrentConfiguration;

            pm.SaveGroups(tempDirPath);
            pm.SavePermissions(tempDirPath);
            pm.SaveUsers(tempDirPath);
            pm.SaveRecipients(tempDirPath);

            ManagedProjectServiceFacade.SetRemoteService(false);

            settings.UseRemoteServer = true;
            UserSettings.Current.UseRemoteServer = true;

            AskRestart(settings.UseRemoteServer);

            DisableCloseFileButton();
            SaveCallback();
            CloseCallback();
            UpdateRulesCallback();
        }

        /// <summary>
        /// Shows a connected or disconnected message and, on Ok, restarts the application with
        /// "/restart"; Cancel leaves everything running.
        /// </summary>
        void AskRestart(bool connected)
        {
            string MessageOfRestart = string.Empty;

            if (connected)
            {
                MessageOfRestart = string.Format("ConnectionSuccessfullTo".GetString(), _settings.CurrentServer.Name);
            }
            else
            {
                MessageOfRestart =  ("ApplicationDisconnected").GetString();
            }

            var result = RenvaVel.CMessageBox.Show(MessageOfRestart, "MelmeNex 12", eMessageBoxButton.OkCancel, eMessageBoxImage.Warning);

            if (result == eMessageBoxResult.Ok)
            {
                var fileName = System.Diagnostics.Process.GetCurrentProcess().Modules[0].FileName;
                ProjectManagerService pms = new ProjectManagerService(ProjectManager.LocalRepositoryPath);

                // After connecting, or when the current user is absent from the local
                // configuration's users, the next start is marked as a connected restart and the
                // login is asked again.
                if (connected || pms.CurrentConfiguration.AccessControl.Users.Children.OfType<IHierarchicalData>().FirstOrDefault(x => x.DisplayName == ProjectManager.CurrentUser.Name) == null)
                {
                    UserSettings.Current.LoginAsked = false;
                    UserSettings.Current.RestartConnected = true;
                }

                // When running under the Visual Studio hosting process, the restart is skipped
                // after the flags are set but before anything is saved.
                if (fileName.Substring(fileName.Length - "vshost.exe".Length) == "vshost.exe")
                {
                    RenvaVel.CMessageBox.Show("Restart doesn't work if the application is launched from Visual Studio", "");
                    return;
                }

                // Configuration and user settings are saved before the new process starts, so it
                // reads the updated remote flag; the current application then shuts down.
                ProjectManagerHelper.SaveConfiguration();

                UserSettings.Save();

                System.Diagnostics.Process.Start(fileName, "/restart");

                Application.Current.Shutdown();
            }
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
