using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CyvaTixApi;
using IPSxCore;
using WPFLocalizeExtension.Engine;

namespace IPSxRibbon
{
    /// <summary>The window's reports in a dialog: a run's summary, the project's errors, the log.</summary>
    public class SummaryControl : Window
    {
        private SummaryControl(string title, string text, Window owner)
        {
            Title = title;
            Owner = owner;
            Width = 600;
            Height = 400;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Content = new TextBox { Text = text, IsReadOnly = true, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
        }

        /// <summary>What the run made: pages, images, skipped files.</summary>
        public static bool? ShowDialog(Summary summary, Window owner) =>
            new SummaryControl(Babl.GetString("Summary"), string.Format("{0}: {1}\n{2}: {3}\n{4}: {5} {6}",
                Babl.GetString("Pages"), summary?.ProcessedPages, Babl.GetString("Images"), summary?.ProcessedImages,
                Babl.GetString("Skipped"), summary?.Skipped, summary?.SkippedReason), owner).ShowDialog();

        /// <summary>Why the project's flows could not be made.</summary>
        public static bool? ShowErrors(Project project, Window owner, string title = null, string message = null) =>
            new SummaryControl(title ?? Babl.GetString("Errors"), (message != null ? message + "\n" : "") + string.Join("\n", project.Errors.Select(e => e.Message)), owner).ShowDialog();

        /// <summary>The program's log.</summary>
        public static bool? ShowLogs(Project project, Window owner, string title = null, string message = null) =>
            new SummaryControl(title ?? Babl.GetString("Logs"), File.Exists(Log.LogFile) ? File.ReadAllText(Log.LogFile) : message ?? "", owner).ShowDialog();
    }
}
