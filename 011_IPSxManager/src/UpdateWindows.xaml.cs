/*
 * Drives one update attempt from the prompt through the download to extraction, and offers a
 * static routine for timed background checks. The parameterless constructor asks UpdateManager
 * whether a newer version exists and adopts LastVersion as AskedVersion, while the version
 * constructor sets AskedVersion directly. Both then reach TryDownloadVersion, which asks the user
 * and then either flags an installer already on disk or downloads ProductURL + version + .zip to
 * the temp folder. UpdateManager.UpdaterIsBusy is set when a window is constructed and cleared
 * when it closes. The window is shown only once a download starts.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using System.Reflection;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using IPSx.Updater;
using IPSxCore;
using RenvaVel;
using CyvaTixApi;
using WPFLocalizeExtension.Engine;
using System.Windows.Markup;

namespace IPSxManager
{
    public partial class UpdateWindow : Window
    {
        /// <summary>
        /// Null before StartDownload and after CancelDownload; the command handlers test it to tell
        /// whether a download is running.
        /// </summary>
        private WebClient _request;
        private readonly Window _owner = Application.Current.MainWindow;

        #region Request UI checking
        public UpdateWindow()
        {
            Initialize(Title);

            // Marks the updater busy before any work starts; MainWindows_Closing clears the flag
            // again.
            UpdateManager.UpdaterIsBusy = true;
            UpdateManager.Init();
            CheckUpdate();
        }

        public UpdateWindow(string version)
        {
            Initialize(Title);

            UpdateManager.UpdaterIsBusy = true;
            UpdateManager.AskedVersion = version;
            TryDownloadVersion();
        }

        void Initialize(string title)
        {
            InitializeComponent();
            TitleWindow.Content = title;

            // Owner is null when no main window exists, and in that case the window is centred on
            // the screen.
            Owner = _owner;
            WindowStartupLocation = _owner != null
                ? WindowStartupLocation.CenterOwner
                : WindowStartupLocation.CenterScreen;

            Style = FindResource("BasicBackground") as Style;

            CommandBindings.Add(new CommandBinding(UpdaterCommands.StartDownloadCommand, OnStartDownload, CanStartDownload));
            CommandBindings.Add(new CommandBinding(UpdaterCommands.StopDownloadCommand, OnStopDownload, CanStopDownload));
            CommandBindings.Add(new CommandBinding(UpdaterCommands.CloseWindowCommand, OnCloseWindow, CanCloseWindow));
        }

        void OnCloseWindow(object sender, RoutedEventArgs e)
        {
            CloseFromThis();
        }

        void CanCloseWindow(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        void OnStopDownload(object sender, RoutedEventArgs e)
        {
            if (CMessageBox.Show(Application.Current.MainWindow, Babl.GetString("StopDownloadQuestion"),
                Babl.GetString("StopDownload"), eMessageBoxButton.YesNo, eMessageBoxImage.Question) == eMessageBoxResult.Yes)
            {
                CancelDownload();
                CloseFromThis();
             }
        }

        void CanStopDownload(object sender, CanExecuteRoutedEventArgs e)
        {
            // Enabled only while a WebClient exists and reports an operation in progress.
            e.CanExecute = _request != null && _request.IsBusy;
        }

        void OnStartDownload(object sender, RoutedEventArgs e)
        {
            StartDownload();
        }

        void CanStartDownload(object sender, CanExecuteRoutedEventArgs e)
        {
            // Besides answering the query, this swaps the Start and Stop buttons. Start shows only
            // when no download is running and the version's folder under AppSettingsDir has no
            // setup.exe yet.
            if ((_request == null || !_request.IsBusy) && !File.Exists(SystemVariables.AppSettingsDir + "\\" + UpdateManager.AskedVersion + "\\setup.exe"))
            {
                e.CanExecute = true;
                btnStart.Visibility = System.Windows.Visibility.Visible;
                btnStop.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                btnStop.Visibility = System.Windows.Visibility.Visible;
                btnStart.Visibility = System.Windows.Visibility.Collapsed;
                e.CanExecute = false;
            }
        }

        private void DragGrid_Loaded(object sender, RoutedEventArgs e)
        {
            // Lets the user drag the window by pressing the left button anywhere on this grid.
            DragGrid.MouseDown += (d, m) =>
            {
                if (m.LeftButton == MouseButtonState.Pressed)
                    DragMove();
            };
        }

        private void MainWindows_Closing(object sender, CancelEventArgs e)
        {
            // The flag is cleared first and restored only if the user refuses to stop a running
            // download; in that case the close is cancelled and the window stays open.
            UpdateManager.UpdaterIsBusy = false;

            if (_request != null && _request.IsBusy)
            {
                if (CMessageBox.Show(_owner, Babl.GetString("StopDownloadQuestion"), Babl.GetString("StopDownload"), eMessageBoxButton.YesNo, eMessageBoxImage.Question) == eMessageBoxResult.Yes)
                {
                    CancelDownload();

                }
                else
                {
                    UpdateManager.UpdaterIsBusy = true;
                    e.Cancel = true;
                }
            }
        }

        void UpdateProgress(object sender, DownloadProgressChangedEventArgs e)
        {
            // Gives the percentage of the file received; for example, 5,000,000 of 20,000,000
            // bytes gives 25.
            ProgressBar.Value = e.BytesReceived / (double)e.TotalBytesToReceive * 100;
            // When fewer than 10,000 bytes remain, the text switches to the antivirus notice
            // instead of showing sizes.
            if (e.TotalBytesToReceive - e.BytesReceived < 10000)
            {
                Progress.Text = Babl.GetString("AntivirusCheckingFiles");
            }
            else
            {
                // Sizes use integer division by 1024 and then by 1000, so 5,000,000 bytes shows as
                // 4 MB.
                Progress.Text = Babl.GetString("Downloading") + " ... " + (e.BytesReceived / 1024 / 1000).ToString() + " MB " +
                    Babl.GetString("Of") + " " + (e.TotalBytesToReceive / 1024 / 1000).ToString() + " MB";
            }
        }

        void DownloadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // A cancel by the user falls through both branches, because CancelDownload has already
            // reset the progress display.
            if (e.Cancelled == false && e.Error == null)
            {
                DownloadCompleted();
            }
            else if (e.Cancelled == false)
            {
                ProgressBar.Value = 0;
                Progress.Text = Babl.GetString("DownloadCanceled");
                CMessageBox.Show(_owner, Babl.GetString("ErrorWhileDownloading"), Babl.GetString("Update"), eMessageBoxButton.Ok, eMessageBoxImage.Error);
            }
        }

        void CancelDownload()
        {
            // Detaching the handlers and nulling the field disables the stop command and lets the
            // start command become enabled again. The temp files are cleared afterwards.
            _request.CancelAsync();
            _request.Dispose();
            _request.DownloadProgressChanged -= UpdateProgress;
            _request.DownloadFileCompleted -= DownloadCompleted;
            _request = null;

            ProgressBar.Value = 0;
            Progress.Text = Babl.GetString("DownloadCanceled");

            UpdateManager.ClearTempFiles();
        }

        void StartDownload()
        {
            // The archive always lands at file.zip in the temp folder, the same path that
            // DownloadCompleted later checks and extracts.
            Uri fileToDownload = new Uri(UpdateManager.ProductURL + UpdateManager.AskedVersion + ".zip");
            _request = new MyWebClient();
            _request.Proxy = UpdateManager.GetProxy();
            _request.DownloadProgressChanged += UpdateProgress;
            _request.DownloadFileCompleted += DownloadCompleted;
            _request.DownloadFileAsync(fileToDownload, Path.GetTempPath() + "\\file.zip");
        }

        void DownloadCompleted()
        {
            ProgressBar.Value = 100;

            ManagedProjectLocalService managedProjectLocalService = new ManagedProjectLocalService();

            Progress.Text = Babl.GetString("DecompressingFiles");

            FileInfo fileInfo = new FileInfo(Path.GetTempPath() + "\\file.zip");

            // A file of 1000 bytes or less is treated as a failed download rather than an archive,
            // and nothing is extracted.
            if (fileInfo.Length > 1000)
            {
                // Extracts into AppSettingsDir, the folder where CanStartDownload and
                // TryDownloadVersion look for installer files.
                managedProjectLocalService.UnzipManagedProjects(Path.GetTempPath() + "\\file.zip", SystemVariables.AppSettingsDir);
                Progress.Text = Babl.GetString("UpdateReady");

                eMessageBoxResult result = CMessageBox.Show(_owner, Babl.GetString("UpdateDownloadFinished") + "\n" + Babl.GetString("UpdateReadyQuestion"), Babl.GetString("Update"),
                    eMessageBoxButton.YesNo, eMessageBoxImage.Information, eMessageBoxResult.No);

                // Yes sets WorkToSave and CanLaunchSetup before closing, and No only closes. The
                // default answer is No.
                if (result == eMessageBoxResult.Yes)
                {
                    UpdateManager.WorkToSave = true;

                    UpdateManager.CanLaunchSetup = true;

                    CloseFromThis();
                }
                else if (result == eMessageBoxResult.No)
                {
                    CloseFromThis();
                }
            }

            else
            {
                ProgressBar.Value = 0;
                Progress.Text = Babl.GetString("DownloadCanceled");
                CMessageBox.Show(_owner, Babl.GetString("ErrorWhileDownloading"), Babl.GetString("Update"), eMessageBoxButton.Ok, eMessageBoxImage.Error);
            }
        }

        public void TryDownloadVersion()
        {
            // The message shows the current and asked versions. A release-notes pane is added when
            // DownloadReleaseNote returns true, pointing at releaseNotes.html in the temp folder.
            string content = Babl.GetString("NewVersionAvailable")
                           + Environment.NewLine
                           + Environment.NewLine
                           + Babl.GetString("YourVersion") + " : " + UpdateManager.currentVersion
                           + Environment.NewLine
                           + Babl.GetString("AvailableVersion") + " : " + UpdateManager.AskedVersion
                           + Environment.NewLine
                           + Environment.NewLine;

            Uri fileToDisplay = null;
            if (UpdateManager.DownloadReleaseNote())
            {
                content += Babl.GetString("WhatsNew") + Environment.NewLine;
                fileToDisplay = new Uri(@"file:///" + Path.GetTempPath() + @"releaseNotes.html", UriKind.Absolute);
            }

            MessageBoxResult result = MessageBoxHTML.Show(System.Windows.Application.Current.MainWindow, content,
                    fileToDisplay, Babl.GetString("Update"), MessageBoxHTMLButton.YesNo, eMessageBoxImage.Information);

            if (result == MessageBoxResult.No || result == MessageBoxResult.Cancel)
            {
                CloseFromThis();
            }
            else
            {
                // An .msi already present in the asked version's folder under AppSettingsDir skips
                // the download and sets the same two flags as a confirmed download.
                if (File.Exists(Path.Combine(SystemVariables.AppSettingsDir, UpdateManager.AskedVersion,
                    SystemVariables.AssemblyName + ".msi")))
                {
                    UpdateManager.WorkToSave = true;

                    UpdateManager.CanLaunchSetup = true;

                    CloseFromThis();
                }
                else
                {
                    // Without a network the window closes without a message. With one, the
                    // download starts and only then is the window shown.
                    if (NetworkInterface.GetIsNetworkAvailable())
                    {   
                        StartDownload();
                        TxtVersion.Text = Babl.GetString("YourVersion") + " : " + UpdateManager.currentVersion + "\n" + Babl.GetString("Downloading")
                            + " : " + UpdateManager.AskedVersion;
                        Show();  
                    }
                    else
                        CloseFromThis();
                }
            }
        }

        public void CheckUpdate()
        {
            //  Check internet on client
            if (NetworkInterface.GetIsNetworkAvailable())
            {
                if (UpdateManager.IsUpdateAvailable())
                {
                    // The newest version becomes the one to download, so TryDownloadVersion and
                    // StartDownload build their paths and URL from it.
                    UpdateManager.AskedVersion = UpdateManager.LastVersion;
                    //  Try to download it
                    TryDownloadVersion();
                }
                else
                {
                    CloseFromThis();
                }
                //  Save date
                Update settings = UpdateManager.GetUpdateInformations();
                // Recorded whether or not an update existed, but skipped when there is no network.
                settings.LastUpdate = DateTime.Now;
                UpdateManager.SaveUpdateInformation(settings);
            }
            else
            {
                CloseFromThis();
            }
        }

        [STAThread]
        public static void ThreadUpdate()
        {
            // Blocks the calling thread until UpdateInterval days have passed since LastUpdate. It
            // then posts a check to the UI dispatcher, which sends a tray notification when an
            // update exists and stores a new LastUpdate.
            Update settings = UpdateManager.GetUpdateInformations();
            //  Wait while the update interval has not elapsed since the last update date
            while ((DateTime.Now - settings.LastUpdate).TotalDays < settings.UpdateInterval)
            {
                // Sleeps for the time left and re-reads the settings on each pass in case
                // LastUpdate changed. For example, a LastUpdate two days ago with a seven-day
                // interval gives about five days in milliseconds.
                double remaining = (settings.LastUpdate + TimeSpan.FromDays(settings.UpdateInterval) - DateTime.Now).TotalMilliseconds;
                // The clamp keeps each sleep between 1 ms and int.MaxValue ms (about 24.8 days),
                // so longer waits take several passes.
                Thread.Sleep((int)Math.Max(1, Math.Min(int.MaxValue, remaining)));
                settings = UpdateManager.GetUpdateInformations();
            }

            settings = UpdateManager.GetUpdateInformations();
            // The settings are re-read so that a check made elsewhere during the last sleep
            // postpones this one. A NbrTimeOut of 3 or more skips the check.
            if ((DateTime.Now - settings.LastUpdate).TotalDays >= settings.UpdateInterval && UpdateManager.NbrTimeOut < 3)
            {
                Application app = Application.Current;
                // The check runs on the application dispatcher; when there is no current
                // Application, nothing is posted.
                app?.Dispatcher.BeginInvoke(() =>
                {
                    if (UpdateManager.IsUpdateAvailable())
                    {
                        TrayIconNotification.Send(Babl.GetString("NewVersionAvailable"), NotifyIcon.Information);
                    }
                    //  Save date
                    Update updateInfo = UpdateManager.GetUpdateInformations();
                    updateInfo.LastUpdate = DateTime.Now;
                    UpdateManager.SaveUpdateInformation(updateInfo);
                });
            }
        }

        public static void CreateUpdateThread()
        {

        }

        #endregion

        void CloseFromThis()
        {
            CreateUpdateThread();
            Close();
        }
    }
}
