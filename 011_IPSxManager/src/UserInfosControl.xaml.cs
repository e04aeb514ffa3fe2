/*
 * Shows the current user's name and lets them pick a UI language, lock or unlock the session, or
 * change their password. The constructor fills the language list, selects the user's culture,
 * shows or hides the settings and achievement areas from SystemVariables, and sets the name label
 * through Update. A language change stores the two-letter code, saves configuration and user
 * settings, then offers to relaunch the executable with /restart.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using RenvaVel;
using IPSxCore;
using CyvaTixApi;
using WPFLocalizeExtension.Engine;
using Language = IPSxCore.Language;

namespace IPSxManager
{
    /// <summary>
    /// Логика взаимодействия для UserInfosControl.xaml
    /// </summary>
    public partial class UserInfosControl
    {
        /// <summary>
        /// False while the constructor runs, so the SelectionChanged raised by setting
        /// SelectedIndex there does not save anything or prompt for a restart.
        /// </summary>
        readonly bool _initialized;

        public UserInfosControl()
        {
            InitializeComponent();
            User user = ProjectManager.CurrentUser;

            ctlLanguages.ItemsSource = Languages.Singleton;
            // Find returns a negative index when the user's culture is not in the list, and the
            // first language is selected instead.
            var index = Languages.Find(user.GetCulture());
            if (index < 0)
                index = 0;
            ctlLanguages.SelectedIndex = index;

            grdUserSettings.Visibility = SystemVariables.ShowUserSettings ? Visibility.Visible : Visibility.Collapsed;
            Trophy.Visibility = SystemVariables.ShowAchievements ? Visibility.Visible : Visibility.Collapsed;
            Achievements.Visibility = SystemVariables.ShowAchievements ? Visibility.Visible : Visibility.Collapsed;

            Update();

            _initialized = true;
        }

        private void OnLanguageChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!_initialized || e.AddedItems.Count < 1)
                return;
            var lang = e.AddedItems[0] as Language;
            if (lang == null)
                return;
            var culture = lang.Culture;
            ProjectManager.CurrentUser.Language = culture.TwoLetterISOLanguageName;
            // The matching entry in the access-control user list is found by Id and updated too,
            // so SaveConfiguration stores the new language; the loop stops at the first match.
            foreach (var user in ProjectManagerHelper.Configuration.AccessControl.Users)
            {
                if (user.Id == ProjectManager.CurrentUser.Id)
                {
                    user.Language = culture.TwoLetterISOLanguageName;
                    break;
                }
            }

            UserSettings.Current.Language = lang;

            ProjectManagerHelper.SaveConfiguration();
            UserSettings.Save();
            var ritorno = CMessageBox.Show(Application.Current.MainWindow, Babl.GetString("UserLanguageColorChange"), Babl.GetString("Info"), eMessageBoxButton.RestartLater, eMessageBoxImage.Information);
            if (ritorno != eMessageBoxResult.Restart)
                return;

            // The first module is the main executable, so the same program is relaunched with
            // /restart before this instance shuts down.
            var exeName = Process.GetCurrentProcess().Modules[0].FileName;
            // Compares the last ten characters of the path with the Visual Studio hosting process
            // name.
            if (exeName.Substring(exeName.Length - 10).Equals("vshost.exe"))
            {
                CMessageBox.Show(Application.Current.MainWindow, "Restart doesn't work if the application is launched from Visual Studio", Babl.GetString("Info"), eMessageBoxButton.OK, eMessageBoxImage.Error);
                return;
            }
            ProjectManagerHelper.SaveConfiguration();
            UserSettings.Save();
            Process.Start(exeName, "/restart");
            Application.Current.Shutdown();
        }

        public void Update()
        {
            // Dispatcher.Invoke lets callers on other threads refresh the label, which joins the
            // user data name, the localized "As" and the current user's name.
            Dispatcher.Invoke(() => { UserName.Text = UserSettings.Current.UserData.UserName + " " + Babl.GetString("As") + " " + ProjectManager.CurrentUser.Name; });
        }

        private void Restart(string user = null)
        {
            PluginManager.SendEvent(new AppEvent("restart") { Sender = this, Parameter = user });
        }

        private void OnLock(object sender, RoutedEventArgs e)
        {
            // Sends the restart event with "guest" as its parameter, while OnUnlock sends it with
            // a null parameter.
            Restart("guest");
        }

        private void OnUnlock(object sender, RoutedEventArgs e)
        {
            Restart();
        }

        private void OnChangePassword(object sender, RoutedEventArgs e)
        {
            // A false or null result means no password was changed, so nothing is saved.
            if (ProjectManagerHelper.ChangePassword(ProjectManager.CurrentUser) != true)
                return;
            ProjectManagerHelper.SaveConfiguration();
            UserSettings.Save();
        }
    }
}
