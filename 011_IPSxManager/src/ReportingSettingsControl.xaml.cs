/*
 * A WPF settings page for activity reporting, bound to IPSxCore.Reporting.Settings. The Generate
 * Report command is enabled only when the configured log folder holds this month's activity
 * archives or an activity.log, and it writes a report to a file the user picks. Credentials are
 * edited through NetLoginDialog and copied into the settings only when the dialog is confirmed.
 * Folder pickers and path text boxes write the log and report folders straight into the shared
 * settings, and the page calls ManagedProjectServiceSettings.Save whenever keyboard focus leaves
 * it.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RenvaVel;
using IPSxCore;
using CyvaTixApi;
using Microsoft.Win32;
using WPFLocalizeExtension.Engine;

namespace IPSxManager
{
    /// <summary>
    /// Logique d'interaction pour ReportingSettingsControl.xaml
    /// </summary>
    public partial class ReportingSettingsControl : UserControl
    {
        public ReportingSettingsControl()
        {
            InitializeComponent();
            CommandBindings.Add(new CommandBinding(Commands.GenerateReport.Command, OnGenerateReport, CanGenerateReport));
            
            DataContext = IPSxCore.Reporting.Settings;
            Loaded += ReportingSettingsControl_Loaded;
            LostKeyboardFocus += OnLostKeyboardFocus;
            CommandBindings.Add(new CommandBinding(NetLoginCommands.SetCredentials.Command, OnSetCredentials, CanSetCredentials));
        }
       
        /// <summary>
        /// This is null if DataContext is replaced by anything other than a ReportingSettings.
        /// </summary>
        public ReportingSettings Settings => DataContext as ReportingSettings;

        private void OnSetCredentials(object sender, RoutedEventArgs e)
        {
            // The dialog is prefilled with the stored values; a cancelled or closed dialog (result
            // false or null) leaves the settings unchanged.
            NetLoginDialog.Username = Settings.Login;
            NetLoginDialog.Password = Settings.Password;
            bool? res = NetLoginDialog.ShowDialog();
            if (res != true)
                return;
            Settings.Login = NetLoginDialog.Username;
            Settings.Password = NetLoginDialog.Password;
        }
        
        private void CanGenerateReport(object sender, CanExecuteRoutedEventArgs e)
        {
            // A missing folder, or a null or empty path for which Directory.Exists is false,
            // disables the command before GetFiles is reached.
            if (!System.IO.Directory.Exists(Settings.ReportingLogPath))
            {
                e.CanExecute = false;
                return;
            }
            // The pattern is "activity." followed by the current year and month as yyyyMM and any
            // suffix, so only the current month's archives count. The check queries the file
            // system each time WPF re-evaluates the command.
            var logsArchives = System.IO.Directory.GetFiles(Settings.ReportingLogPath, $"activity.{DateTime.Today:yyyyMM}*", System.IO.SearchOption.TopDirectoryOnly);
            e.CanExecute = logsArchives.Any() || System.IO.File.Exists(System.IO.Path.Combine(Settings.ReportingLogPath, "activity.log"));
        }

        private static void CanSetCredentials(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void OnGenerateReport(object sender, ExecutedRoutedEventArgs executedRoutedEventArgs)
        {
            // The report dialog opens in the automatic report folder.
            SaveFileDialog saveFileDialog = new SaveFileDialog
            {
                CheckFileExists = false,
                FileName = "Report - " + DateTime.Now.ToString("yyyyMMdd_hhmmss") + ".txt",
                Filter = "*.txt|*.*",
                Title = "Save as",
                InitialDirectory = IPSxCore.Reporting.Settings.AutoReportPath
            };
            if (saveFileDialog.ShowDialog() == true)
                IPSxCore.Reporting.GenerateReport(saveFileDialog.FileName, null);
        }

        private void OnLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            ManagedProjectServiceSettings.Save();
        }

        private void ReportingSettingsControl_Loaded(object sender, RoutedEventArgs e)
        {
            ctlFileArchivePeriod.SelectionChanged += OnSelectionChanged;
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void OnBrowseLogFolder(object sender, RoutedEventArgs e)
        {
            using (System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog())
            {
                dialog.Description = Babl.GetString("SelectFolder");
                dialog.ShowNewFolderButton = true;
                dialog.RootFolder = Environment.SpecialFolder.Desktop;
                dialog.SelectedPath = IPSxCore.Reporting.Settings.ReportingLogPath;
                // Cancelling leaves both the setting and the text box unchanged.
                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return;

                // The chained assignment puts the chosen path into the text box first, then stores
                // the same value in the settings.
                IPSxCore.Reporting.Settings.ReportingLogPath = LogPath.Text = dialog.SelectedPath;
            }
        }

        private void LogPath_OnLostFocus(object sender, RoutedEventArgs e)
        {
            // Typed text is stored as is when the box loses focus; it is not checked for existence
            // here, so CanGenerateReport will disable the command if the folder is missing.
            IPSxCore.Reporting.Settings.ReportingLogPath = LogPath.Text;
        }
        
        private void OnBrowseReportFolder(object sender, RoutedEventArgs e)
        {
            using (System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog())
            {
                dialog.Description = Babl.GetString("SelectFolder");
                dialog.ShowNewFolderButton = true;
                dialog.RootFolder = Environment.SpecialFolder.Desktop;
                dialog.SelectedPath = IPSxCore.Reporting.Settings.AutoReportPath;
                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return;

                // The same chained assignment as for the log folder, here for the automatic report
                // folder.
                IPSxCore.Reporting.Settings.AutoReportPath = ReportPath.Text = dialog.SelectedPath;
            }
        }

        private void ReportPath_OnLostFocus(object sender, RoutedEventArgs e)
        {
            IPSxCore.Reporting.Settings.AutoReportPath = ReportPath.Text;
        }
    }
}
