/*
 * Code-behind for an update settings view that lists the last three versions cached by
 * UpdateManager and lets the user run a check or pick a listed version. A check runs through the
 * routed CheckForUpdate command, which is disabled while UpdateManager.UpdaterIsBusy is set. An
 * available update opens an UpdateWindow, and every check that finds a network stores the current
 * time as LastUpdate. Double-clicking a listed version opens an UpdateWindow for that version.
 */
using System;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Input;
using IPSx.Updater;
using RenvaVel;
using CyvaTixApi;
using WPFLocalizeExtension.Engine;

namespace IPSxManager
{
    public partial class UpdateSettings
    {
        /// <summary>
        /// Captured when the view is built and used as the owner of its message boxes.
        /// </summary>
        Window owner = Application.Current.MainWindow;

        public UpdateSettings()
        {
            InitializeComponent();
            CommandsRegistration();
        }

        /// <summary>
        /// A null or empty version list gives zero items, which collapses the list and shows the
        /// no-update text instead.
        /// </summary>
        void UpdateUI()
        {
            listViewVersion.ItemsSource = UpdateManager.LastThreeAvailableVersions;
            if (listViewVersion.Items.Count > 0)
            {
                lblLastAvailable.Content = Babl.GetString("AvailableUpdates");
                listViewVersion.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                lblLastAvailable.Content = Babl.GetString("NoUpdate");
                listViewVersion.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        public void CheckForUpdate()
        {
            // UpdateManager is queried only when no versions are cached yet, so reopening the view
            // does not repeat the availability query.
            if (UpdateManager.LastThreeAvailableVersions == null)
            {
                UpdateManager.IsUpdateAvailable();
            }

            UpdateUI();
        }

        void CommandsRegistration()
        {
            CommandBindings.Add(new CommandBinding(UpdaterCommands.CheckForUpdateCommand,OnCheckForUpdate,CanCheckForUpdate));
        }
        void OnCheckForUpdate(object sender, RoutedEventArgs e)
        {
            if (!UpdateManager.UpdaterIsBusy)
            {
                if (NetworkInterface.GetIsNetworkAvailable())
                {
                    if (UpdateManager.IsUpdateAvailable())
                    {
                        // The new window runs its own availability check from its constructor, and
                        // the list is rebound after that.
                        new UpdateWindow();
                        UpdateUI();
                    }
                    else
                    {
                        CMessageBox.Show(owner, Babl.GetString("NoUpdate"), Babl.GetString("Update"), eMessageBoxButton.Ok,
                            eMessageBoxImage.Information, eMessageBoxResult.None);
                    }
                    //  Save date
                    Update settings = UpdateManager.GetUpdateInformations();
                    // The timestamp is stored whether or not an update was found, but it is not
                    // stored when the network is down.
                    settings.LastUpdate = DateTime.Now;
                    UpdateManager.SaveUpdateInformation(settings);
                }
                else
                {
                    CMessageBox.Show(owner, Babl.GetString("InternetDown"), Babl.GetString("Update"), eMessageBoxButton.Ok, eMessageBoxImage.Warning, eMessageBoxResult.None);
                }
            }
        }

        void CanCheckForUpdate(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = !UpdateManager.UpdaterIsBusy;
        }

        private void listViewVersion_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if ((listViewVersion.SelectedIndex != -1) && (!UpdateManager.UpdaterIsBusy))
            {
                new UpdateWindow((listViewVersion.SelectedItem as UpdateVersion).Version);
            }

            // The selection is cleared every time, even when the click was ignored because the
            // updater was busy.
            listViewVersion.SelectedIndex = -1;
        }
    }
}
