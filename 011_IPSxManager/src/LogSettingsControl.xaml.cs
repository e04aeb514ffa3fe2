/*
 * A WPF settings page for the service's logging and usage statistics, bound to
 * ManagedProjectServiceSettings.Settings. Its routed commands reset the since-last-reset counters,
 * write a statistics text file, and hand diagnostic export to a delegate set from outside.
 * LogLevelHelper turns log level names into localized display texts and parses stored names back
 * into LogLevel values. Settings are saved whenever keyboard focus leaves the page, and changing
 * the service log level shows a restart warning.
 */
using IPSxCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RenvaVel;
using CyvaTixApi;
using Microsoft.Win32;
using WPFLocalizeExtension.Engine;

namespace IPSxManager
{
    public static class LogLevelHelper
    {
        /// <summary>
        /// Parse returns (LogLevel)i for the matching position, so this order must follow the
        /// enum's numeric values; All yields display texts in the same order.
        /// </summary>
        static string[] names = { LogLevel.Information.ToString(), LogLevel.Verbose.ToString(), LogLevel.Debug.ToString() };
        /// <summary>
        /// Each name becomes a lookup key by appending "Level", e.g. Verbose gives "VerboseLevel";
        /// the Select runs again on every enumeration.
        /// </summary>
        public static IEnumerable<string> All => names.Select(n => Babl.GetString($"{n}Level"));

        public static LogLevel Parse(string value)
        {
            // The match ignores case, so "debug" hits index 2 and returns (LogLevel)2; null, empty
            // or unknown text falls through to Information.
            for (int i = 0; i < names.Length; i++)
                if (string.Equals(names[i], value, StringComparison.InvariantCultureIgnoreCase))
                    return (LogLevel)i;
            return LogLevel.Information;
        }
    }

    /// <summary>
    /// Logique d'interaction pour LogSettingsControl.xaml
    /// </summary>
    public partial class LogSettingsControl : UserControl
    {
        public LogSettingsControl()
        {
            InitializeComponent();
            CommandBindings.Add(new CommandBinding(Commands.ExportDiagData.Command, OnExportDiagData));
            CommandBindings.Add(new CommandBinding(Commands.ExportStats.Command, OnExportStats));
            CommandBindings.Add(new CommandBinding(Commands.ResetStats.Command, OnResetStats));
            
            // XAML bindings on this page resolve against the shared service settings object.
            DataContext = ManagedProjectServiceSettings.Settings;
            // The restart warning handler is attached only once the control has loaded.
            Loaded += LogSettingsControl_Loaded;
            // LostKeyboardFocus bubbles, so this also fires when focus moves between child
            // controls, saving on each such move.
            LostKeyboardFocus += OnLostKeyboardFocus;
        }

        private void OnResetStats(object sender, ExecutedRoutedEventArgs executedRoutedEventArgs)
        {
            // Only the since-last-reset counters are cleared; the total ScannedPages and
            // ExportedPages stay as they are. Each block is skipped when there is no current user
            // data or project.
            if (UserData.Current != null)
            {
                UserData.Current.ScannedPagesStats = 0;
                UserData.Current.ExportedPagesStats = 0;
            }
            if (Project.Current != null)
            {
                Project.Current.StatsBatchsCounter = 0;
                Project.Current.StatsDocumentsCounter = 0;
            }
        }
        
        private void OnExportStats(object sender, ExecutedRoutedEventArgs executedRoutedEventArgs)
        {
            // An open dialog with CheckFileExists off acts as a save picker, so a new file name is
            // accepted. The hh pattern is the 12-hour hour.
            OpenFileDialog saveFileDialog = new OpenFileDialog
            {
                CheckFileExists = false,
                FileName = "Stats - " + DateTime.Now.ToString("yyyyMMdd_hhmmss") + ".txt",
                Filter = "*.txt|*.*",
                Title = "Save as"
            };
            if (saveFileDialog.ShowDialog() == true)
            {
                // When UserData.Current is null, the conditional access yields null and the text
                // after the colon is empty.
                List<string> data = new List<string> {
                Babl.GetString("GlobalStatistics"),
                "",
                $"{Babl.GetString("TotalNumberOfScannedPages")} : {UserData.Current?.ScannedPages}",
                $"{Babl.GetString("TotalNumberOfExportedPages")} : {UserData.Current?.ExportedPages}",
                "",
                $"{Babl.GetString("NumberOfScannedPagesSinceLastReset")} : {UserData.Current?.ScannedPagesStats}",
                $"{Babl.GetString("NumberOfExportedPagesSinceLastReset")} : {UserData.Current?.ExportedPagesStats}"
            };
                // The per-project section is appended only when a project is open.
                if (Project.Current != null)
                {
                    data.AddRange(new List<string> {
                    "",
                    $"{Project.Current.DisplayName} {Babl.GetString("Statistics")}",
                    "",
                    $"{Babl.GetString("NumberOfCreatedBatches")} : {Project.Current.StatsBatchsCounter}",
                    $"{Babl.GetString("NumberOfCreatedDocuments")} : {Project.Current.StatsDocumentsCounter}"
                });
                }
                try
                {
                    System.IO.File.WriteAllLines(saveFileDialog.FileName, data);
                }
                catch (Exception ex) when (ex is System.IO.IOException || ex is UnauthorizedAccessException)
                {
                    CMessageBox.Show(ex.Message, Babl.GetString("Warning"), eMessageBoxButton.Ok, eMessageBoxImage.Warning);
                }
            }
        }
        
        private void OnLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            ManagedProjectServiceSettings.Save();
        }

        private void LogSettingsControl_Loaded(object sender, RoutedEventArgs e)
        {
            ctlServiceLogLevel.SelectionChanged += OnSelectionChanged;
        }
        
        public static Action<Window> ExportDiag { get; set; }

        private void OnExportDiagData(object o, ExecutedRoutedEventArgs e)
        {
            // The exporter is supplied through the static ExportDiag property and receives the
            // main window as its owner.
            ExportDiag(Application.Current.MainWindow);
        }


        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A new service log level takes effect only after the service restarts, so the user is
            // told on every selection change.
            CMessageBox.Show(Babl.GetString("RestartServiceNeeded"), Babl.GetString("Warning"), eMessageBoxButton.Ok, eMessageBoxImage.Warning);
        }
    }
}
