/*
 * Hosts an information view made of a side menu and a set of panes, of which at most one is
 * visible at a time. The constructor applies permissions, hides every pane, may reveal an update
 * notice, and then raises a click on the Generalities item to pick the starting pane. mnInfo_Click
 * is the single path for switching panes: it hides all panes through HidePanes, shows the one
 * matching the menu item's Tag, records that Tag in _tag and moves the checked mark.
 * UpdatePermissions reads _tag to move the view away from panes whose menu items it has just
 * hidden.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using IPSx.Updater;
using IPSxCore;
using CyvaTixApi;
using WPFLocalizeExtension.Engine;

namespace IPSxManager
{
    public partial class ApplicationInfosControl : UserControl
    {
        /// <summary>
        /// Only assigned when SystemVariables.VelvaNia() is true; the Updates case writes to it only
        /// when it was assigned.
        /// </summary>
        private readonly Update _update;
        /// <summary>
        /// Tag of the last menu item handled by mnInfo_Click; null before the first click or when
        /// the item has no string Tag.
        /// </summary>
        private string _tag;

        public ApplicationInfosControl()
        {
            InitializeComponent();
            // UpdatePermissions may already open a pane through mnInfo_Click; HidePanes runs next
            // and collapses it, so the click raised at the end decides which pane is shown.
            UpdatePermissions();
            HidePanes();

            if (SystemVariables.VelvaNia())
            {
                _update = UpdateManager.GetUpdateInformations();
                // The notice appears only while the saved update has not been displayed and at
                // least one available version is listed; opening the Updates pane sets that flag.
                if (!_update.UpdateHasBeenDisplayed && UpdateManager.LastThreeAvailableVersions != null && UpdateManager.LastThreeAvailableVersions.Count > 0)
                {
                    MenuUpdate.Visibility = Visibility.Visible;
                    SetUpdateInfo(Visibility.Visible);
                }
            }

            // Raising Click runs the item's attached Click handlers just as a user click would, so
            // startup and later selection share one path.
            MenuItemGeneralities.RaiseEvent(new RoutedEventArgs(MenuItem.ClickEvent));
        }

        public void UpdatePermissions()
        {
            // True when any of the five Show flags is set, e.g. only ShowFeatures true gives true;
            // all false gives false and the menu column is removed below.
            bool has_permissions = SystemVariables.ShowUsers || SystemVariables.ShowGroups || SystemVariables.ShowUpdates || SystemVariables.ShowFeatures || SystemVariables.ShowAchievements;
            this.UsersInfo.Update();

            if (SecurityManager.HasPermissions("Administrate"))
            {
                // remote_user holds only when no Show flag is set and the project settings use a
                // remote server.
                bool remote_user = !has_permissions && ManagedProjectServiceSettings.Settings.UseRemoteServer;

                this.MenuItemUsers.Visibility = !remote_user && SystemVariables.ShowUsers ? Visibility.Visible : Visibility.Collapsed;
                this.MenuItemGroups.Visibility = !remote_user && SystemVariables.ShowGroups ? Visibility.Visible : Visibility.Collapsed;
            }
            else
            {
                this.MenuItemUsers.Visibility = Visibility.Collapsed;
                this.MenuItemGroups.Visibility = Visibility.Collapsed;

                // Without the Administrate permission the view may sit on a pane whose menu item
                // was just collapsed, so it falls back to Generalities.
                if (_tag == "Users" || _tag == "Groups" || _tag == "Batches")
                {
                    this.mnInfo_Click(this.MenuItemGeneralities, new RoutedEventArgs());
                }
            }

            this.MenuItemUpdates.Visibility = has_permissions && SystemVariables.ShowUpdates ? Visibility.Visible : Visibility.Collapsed;
            this.MenuItemFeatures.Visibility = has_permissions && SystemVariables.ShowFeatures ? Visibility.Visible : Visibility.Collapsed;
            this.MenuItemAchievements.Visibility = has_permissions && SystemVariables.ShowAchievements ? Visibility.Visible : Visibility.Collapsed;

            this.ctlServer.Visibility = SystemVariables.ShowServer ? Visibility.Visible : Visibility.Collapsed;

            this.OverlayRect.Visibility = has_permissions ? Visibility.Visible : Visibility.Collapsed;
            // Column 0 holds the menu: 150 wide with permissions, 0 without, leaving only the pane
            // area visible.
            this.PART_Info.ColumnDefinitions[0].Width = new GridLength(has_permissions ? 150 : 0);

            // With no menu to pick from, Generalities is forced so the view does not stay on a
            // pane the user cannot reach.
            if (!has_permissions)
            {
                this.mnInfo_Click(this.MenuItemGeneralities, new RoutedEventArgs());
            }

            this.ctlReportingSettings.IsEnabled = SecurityManager.HasPermissions("Manage Reporting");
        }

        private void mnInfo_Click(object sender, RoutedEventArgs e)
        {
            MenuItem mi = sender as MenuItem;
            // Only MenuItem senders are handled; anything else returns before any pane is hidden.
            if (mi == null)
            {
                return;
            }
            string item = mi.Tag as string;
            HidePanes();

            // A null or unknown Tag leaves every pane hidden, yet the item is still checked and
            // its Tag stored.
            if (item != null)
            {
                switch (item)
                {
                    case "Generalities":
                        PaneTitle.Text = mi.Header as string;
                        GeneralitiesPane.Visibility = Visibility.Visible;
                        break;
                    case "Achievements":
                        // Example: header Achievements with 3 done out of 10 gives Achievements 3,
                        // the localized AchievementOutOf text, then 10.
                        PaneTitle.Text = (mi.Header as string) + " " + UserSettings.Current.UserData.AchievementsDone + " " + Babl.GetString("AchievementOutOf") + " " + UserSettings.Current.UserData.AchievementsCount;
                        AchievementsPane.Visibility = Visibility.Visible;
                        break;
                    case "Features":
                        PaneTitle.Text = mi.Header as string;
                        FeaturesPane.Visibility = Visibility.Visible;
                        break;
                    case "Reporting":
                        PaneTitle.Text = mi.Header as string;
                        ReportingPane.Visibility = Visibility.Visible;
                        break;
                    case "Users":
                        PaneTitle.Text = mi.Header as string;
                        UsersPane.Visibility = Visibility.Visible;
                        break;
                    case "Groups":
                        PaneTitle.Text = mi.Header as string;
                        GroupsPane.Visibility = Visibility.Visible;
                        break;
                    case "Updates":
                        PaneTitle.Text = Babl.GetString("Updates");
                        UpdatesPane.Visibility = Visibility.Visible;
                        // Opening the Updates pane dismisses the notice here and in the main
                        // window, then stores the displayed flag when an update record exists.
                        MenuUpdate.Visibility = Visibility.Collapsed;
                        SetUpdateInfo(Visibility.Collapsed);

                        if (_update != null)
                        {
                            _update.UpdateHasBeenDisplayed = true;
                            UpdateManager.SaveUpdateInformation(_update);
                        }

                        break;
                    case "Licenses":
                        PaneTitle.Text = Babl.GetString("Licenses");
                        LicensesPane.Visibility = Visibility.Visible;
                        SetLicensesInfo();
                        break;
                }
            }

            _tag = item;
            UncheckMenuItems();
            mi.IsChecked = true;
        }

        private void SetUpdateInfo(Visibility visibility)
        {
            // Looks the element up by name in the main window; if it is missing or not a
            // TextBlock, nothing changes.
            if (Application.Current.MainWindow.FindName("MenuUpdateInfo") is TextBlock t)
            {
                t.Visibility = visibility;
            }
        }

        private void SetLicensesInfo()
        {
            string p = Path.Combine(SystemVariables.InstallDir, "ThirdPartyLicenses.txt");
            // When the file is absent the box keeps its previous text but is still made visible.
            if (File.Exists(p))
            {
                this.LicenseBox.Text = File.ReadAllText(p);
            }

            this.LicenseBox.Visibility = Visibility.Visible;
        }

        private void HidePanes()
        {
            GeneralitiesPane.Visibility = Visibility.Collapsed;
            ReportingPane.Visibility = Visibility.Collapsed;
            UsersPane.Visibility = Visibility.Collapsed;
            GroupsPane.Visibility = Visibility.Collapsed;
            UpdatesPane.Visibility = Visibility.Collapsed;
            FeaturesPane.Visibility = Visibility.Collapsed;
            AchievementsPane.Visibility = Visibility.Collapsed;
            LicensesPane.Visibility = Visibility.Collapsed;
        }

        private void UncheckMenuItems()
        {
            // Every entry of mnInfo.Items must be a MenuItem; any other type makes the cast throw
            // InvalidCastException.
            foreach (object item in this.mnInfo.Items)
            {
                MenuItem mi = (MenuItem)item;
                mi.IsChecked = false;
            }
        }
    }
}
