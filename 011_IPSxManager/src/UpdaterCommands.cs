/*
 * Defines the routed commands that the update views bind to and, for each one, a lazily created
 * ControlData that pairs the command with localized tooltip text. All five getters share one lock,
 * so concurrent first access builds each ControlData only once. The tooltip strings are fetched
 * from Babl on that first access and kept afterwards, so a later language change does not alter
 * them.
 */
using System.Windows.Input;
using RenvaVel;
using WPFLocalizeExtension.Engine;

namespace IPSxManager
{
    public static class UpdaterCommands
    {
        /// <summary>
        /// Created once per process; UpdateWindow and UpdateSettings attach their handlers to these
        /// same instances through CommandBindings.
        /// </summary>
        static readonly RoutedCommand stopDownloadCommand = new RoutedCommand("StopDownload", typeof(UpdaterCommands));
        static readonly RoutedCommand startDownloadCommand = new RoutedCommand("StartDownload", typeof(UpdaterCommands));
        static readonly RoutedCommand saveUpdateSettingsCommand = new RoutedCommand("SaveUpdateSettings", typeof(UpdaterCommands));
        static readonly RoutedCommand checkForUpdateCommand = new RoutedCommand("CheckForUpdate", typeof(UpdaterCommands));

        /// <summary>
        /// Registered with CyvaTixApi.UpdateManager as its owner type rather than this class.
        /// </summary>
        static RoutedCommand closeWindowCommand = new RoutedCommand("CloseWindow", typeof(CyvaTixApi.UpdateManager));

        public static RoutedCommand StopDownloadCommand => stopDownloadCommand;

        public static RoutedCommand StartDownloadCommand => startDownloadCommand;

        public static RoutedCommand SaveUpdateSettingsCommand => saveUpdateSettingsCommand;

        public static RoutedCommand CheckForUpdateCommand => checkForUpdateCommand;

        public static RoutedCommand CloseWindowCommand => closeWindowCommand;

        /// <summary>
        /// Shared by all the getters, so building one ControlData briefly blocks reads of the
        /// others.
        /// </summary>
        static object sync = new object();

        static ControlData stopDownload;
        public static ControlData StopDownload
        {
            get
            {
                // The null test sits inside the lock, so two threads reading at the same time
                // cannot each create an instance.
                lock (sync)
                {
                    if (stopDownload == null)
                    {
                        // Enabled in UpdateWindow only while a download is in progress.
                        stopDownload = new ControlData
                        {
                            ToolTipTitle = Babl.GetString("StopDownload"),
                            ToolTipDescription = Babl.GetString("StopDownload"),
                            Command = StopDownloadCommand
                        };
                    }

                    // Returning inside the lock gives every caller the same instance.
                    return stopDownload;
                }
            }
        }

        static ControlData startDownload;
        public static ControlData StartDownload
        {
            get
            {
                lock (sync)
                {
                    if (startDownload == null)
                    {
                        // Enabled in UpdateWindow only when no download is running and the
                        // version's setup.exe is absent.
                        startDownload = new ControlData
                        {
                            ToolTipTitle = Babl.GetString("Download"),
                            ToolTipDescription = Babl.GetString("Download"),
                            Command = StartDownloadCommand
                        };
                    }

                    return startDownload;
                }
            }
        }

        static ControlData saveUpdateSettings;
        public static ControlData SaveUpdateSettings
        {
            get
            {
                lock (sync)
                {
                    if (saveUpdateSettings == null)
                    {
                        saveUpdateSettings = new ControlData
                        {
                            ToolTipTitle = Babl.GetString("Save"),
                            ToolTipDescription = Babl.GetString("Save"),
                            Command = SaveUpdateSettingsCommand
                        };
                    }

                    return saveUpdateSettings;
                }
            }
        }

        static ControlData checkForUpdate;
        public static ControlData CheckForUpdate
        {
            get
            {
                lock (sync)
                {
                    if (checkForUpdate == null)
                    {
                        // Its command is enabled in UpdateSettings only while UpdaterIsBusy is
                        // false.
                        checkForUpdate = new ControlData
                        {
                            ToolTipTitle = Babl.GetString("CheckForUpdates"),
                            ToolTipDescription = Babl.GetString("CheckForUpdates"),
                            Command = CheckForUpdateCommand
                        };
                    }

                    return checkForUpdate;
                }
            }
        }

        static ControlData closeWindow;
        public static ControlData CloseWindow
        {
            get
            {
                lock (sync)
                {
                    if (closeWindow == null)
                    {
                        // No tooltip is set, so this ControlData carries only the command.
                        closeWindow = new ControlData
                        {
                            Command = CloseWindowCommand
                        };
                    }

                    return closeWindow;
                }
            }
        }
    }
}
