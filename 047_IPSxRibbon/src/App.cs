using System;
using System.Windows;
using CyvaTixApi;
using IPSxCore;

namespace IPSxRibbon
{
    /// <summary>
    /// The program's start: the theme, the icons and the main window's own resources, the login (the user settings'
    /// automatic logon, else the login dialog; no login, no window) with the files the install ships for the repository
    /// and the data folders, the splash screen (the window closes it when loaded), then the main window, which reads the
    /// command line itself (-scan or -s, -nb, -nd, -project&lt;Name&gt;, -open or -o, /folder=&lt;dir&gt;, -sortbyname),
    /// and its background refresh, stopped at exit. Errors left unhandled on the dispatcher go to the window's error box
    /// (IException).
    /// </summary>
    public class App : Application
    {
        [STAThread]
        public static void Main()
        {
            var app = new App();
            app.Resources.MergedDictionaries.Add(new ResourceDictionary { Source = new Uri("/IPSxRibbon;component/Themes/IPSxRibbon.xaml", UriKind.Relative) });
            // The login dialog may be the only window and closes before the main window is made:
            // until the main window runs, closing a window does not end the program.
            app.ShutdownMode = ShutdownMode.OnExplicitShutdown;
            if (!Login())
                return;
            CyvaTixApi.Theme.Apply();
            app.DispatcherUnhandledException += (sender, e) =>
            {
                var appEvent = new AppEvent("Exception", sender, e.Exception.Message) { Exception = e.Exception };
                RenvaVel.AppHelper.ExceptionHandler?.SendExceptionEvent(appEvent);
                e.Handled = appEvent.IsHandled;
            };
            RenvaVel.AppHelper.ShowSplashScreen();
            var window = new MainWindow();
            window.StartAutoUpdate();
            app.Exit += (sender, e) => window.KillAutoUpdate();
            app.ShutdownMode = ShutdownMode.OnLastWindowClose;
            app.Run(window);
        }

        /// <summary>
        /// Logs in as the start does: automatically as the user settings' user unless a change of user asked for the
        /// dialog at this start (LoginAsked), else through the login dialog. True once someone is logged in. The install's
        /// repository files come first, its data folders' files after the login.
        /// </summary>
        public static bool Login()
        {
            // This machine's repository takes the files the install ships beside the program that it lacks
            // (LocalProjects.zip: guest, of the supervisors, with their groups and permissions), before the local
            // service opens it (ManagedProjectServiceFacade's static constructor).
            Manager.CopyFiles("LocalProjects.zip", ProjectManager.LocalRepositoryPath, false);
            ManagedProjectServiceFacade.AllowAutoLogon = !UserSettings.Current.LoginAsked;
            if (IPSxManager.LoginDialog.Login() != true)
                return false;
            // Once logged in, the data folder takes the files the install ships that it lacks
            // (DataMain.zip: the Default template a new project starts from), and so does the machine-wide one, as the
            // service's start does (its Settings/sources.xml: the inputs a project is offered, InputType.AllInputTypes).
            Manager.CopyFiles("DataMain.zip", SystemVariables.UserDataDir, false);
            Manager.CopyFiles("DataMain.zip", System.IO.Path.GetDirectoryName(SystemVariables.CommonSettingsDir), false);
            return true;
        }
    }
}
