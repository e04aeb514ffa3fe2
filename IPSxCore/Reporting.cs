using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using IPSx.Api;

namespace IPSxCore
{
    /// <summary>Where the activity log and the reports go.</summary>
    public class ReportingSettings
    {
        public string ReportingLogPath { get; set; } = Path.Combine(SystemVariables.GetDataDir(), "Reporting");
        public string AutoReportPath { get; set; } = Path.Combine(SystemVariables.GetDataDir(), "Reports");
        public string Login { get; set; }
        public string Password { get; set; }
        public bool IsEnabled { get; set; } = true;
    }

    /// <summary>A script event logged for the activity report.</summary>
    public class EventData
    {
        public EventData(ScriptEvent scriptEvent)
        {
            Event = scriptEvent;
        }

        public ScriptEvent Event { get; }

        public override string ToString() => Event.ToString();
    }

    /// <summary>What a project server did to a batch (ServerData).</summary>
    public enum ActivityId
    {
        Create,
        Update,
        Delete,
        FilePageCreating,
        FileImageCreating,
        ExportBatches,
        ExportDocuments,
    }

    /// <summary>A batch change on a project server logged for the activity report.</summary>
    public class ServerData
    {
        public ServerData(ActivityId activity, string projectName, Guid projectId, Guid batchId, string activityName, string statusName, int imageCount)
        {
            Activity = activity;
            ProjectName = projectName;
            ProjectId = projectId;
            BatchId = batchId;
            ActivityName = activityName;
            StatusName = statusName;
            ImageCount = imageCount;
        }

        public ActivityId Activity { get; }
        public string ProjectName { get; }
        public Guid ProjectId { get; }
        public Guid BatchId { get; }
        public string ActivityName { get; }
        public string StatusName { get; }
        public int ImageCount { get; }

        public override string ToString() =>
            Activity + " " + ProjectName + " (" + ProjectId + ") " + BatchId + " " + ActivityName + "/" + StatusName + " " + ImageCount;
    }

    /// <summary>
    /// The activity log: each piece of data logged becomes a line "time, kind, details" of
    /// &lt;ReportingLogPath&gt;\activity.log; GenerateReport counts them by kind.
    /// </summary>
    public static class Reporting
    {
        public const string LogFileName = "activity.log";
        private static readonly object Sync = new object();

        public static ReportingSettings Settings { get; set; } = new ReportingSettings();

        /// <summary>While muted, nothing is logged (runs that are not real activity).</summary>
        public static bool Muted { get; set; }

        public static string LogFile => Path.Combine(Settings.ReportingLogPath, LogFileName);

        public static void LogData(object data)
        {
            if (Muted || data == null || !Settings.IsEnabled)
                return;
            var line = string.Join("\t", DateTime.Now.ToString("s", CultureInfo.InvariantCulture), data.GetType().Name, Clean(data.ToString()));
            try
            {
                lock (Sync)
                {
                    Directory.CreateDirectory(Settings.ReportingLogPath);
                    File.AppendAllText(LogFile, line + Environment.NewLine);
                }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                Log.TraceWarning("Reporting: " + e.Message);
            }
        }

        private static string Clean(string text) => (text ?? "").Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');

        /// <summary>
        /// Writes a text report of the activity logged since the date (null: this month, from
        /// activity.log and this month's archives activity.yyyyMM*): one line per kind and detail
        /// with its count.
        /// </summary>
        public static void GenerateReport(string path, DateTime? since)
        {
            var from = since ?? new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            var files = new List<string>();
            if (Directory.Exists(Settings.ReportingLogPath))
            {
                files.AddRange(Directory.GetFiles(Settings.ReportingLogPath, $"activity.{from:yyyyMM}*").Where(f => !f.EndsWith(LogFileName, StringComparison.OrdinalIgnoreCase)));
                if (File.Exists(LogFile))
                    files.Add(LogFile);
            }

            var counts = new SortedDictionary<string, int>(StringComparer.Ordinal);
            foreach (var file in files)
            {
                FileIO.ReadAllLinesWithRetry(file, out var lines, "Report " + file);
                foreach (var line in lines)
                {
                    var parts = line.Split('\t');
                    if (parts.Length < 3 || !DateTime.TryParse(parts[0], CultureInfo.InvariantCulture, DateTimeStyles.None, out var time) || time < from)
                        continue;
                    var key = parts[1] + "\t" + parts[2];
                    counts[key] = counts.TryGetValue(key, out var n) ? n + 1 : 1;
                }
            }

            FileIO.PrepareWrite(path, CopyFlags.CreateDirectory);
            using (var writer = new StreamWriter(path))
            {
                writer.WriteLine("{0} - {1:yyyy-MM-dd} - {2:yyyy-MM-dd HH:mm}", SystemVariables.ApplicationName, from, DateTime.Now);
                foreach (var entry in counts)
                    writer.WriteLine("{0}\t{1}", entry.Key, entry.Value);
            }
        }
    }
}
