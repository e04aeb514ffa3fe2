/*
 * Tails the log file "Logs/current" under the local repository path and mirrors its lines into an
 * observable collection for this tree node. Update starts a background read only when no earlier
 * read is still running. Each read starts at the saved byte offset and goes to the end of the
 * file, then hands the new entries to the dispatcher captured at construction. If the file has
 * become shorter than the offset, reading restarts at zero and the collection is replaced.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using IPSxCore;
using System.Threading.Tasks;
using WPFLocalizeExtension.Engine;

namespace CyvaTixApi
{
    public class Logs : HierarchicalData
    {
        public Dispatcher Dispatcher { get; set; }
        public override string DisplayName => Babl.GetString("Logs");
        public override ImageSource Icon => Application.Current.TryFindResource("LogsSmallImage") as ImageSource;
        public bool IsDirty => isDirty;
        private bool isDirty = true;
        /// <summary>
        /// Stops reads from overlapping; the continuation in Update resets it once the task
        /// finishes.
        /// </summary>
        private bool jobDone = true;
        /// <summary>
        /// Byte position already read; only the background task changes it.
        /// </summary>
        private long offset = 0;
        private ObservableCollection<LogEntry> logEntries = new ObservableCollection<LogEntry>();

        public Logs(ProjectManager parent)
        {
            Parent = parent;
            // Captures the constructing thread's dispatcher so that RefreshLogEntries can change
            // the collection on that thread.
            Dispatcher = Dispatcher.CurrentDispatcher;
        }

        public IEnumerable<LogEntry> LogEntries => logEntries;

        public void Update()
        {
            if (Dispatcher != null && jobDone)
            {
                jobDone = false;
                var task = getLogEntries();
                task.Start();
                task.ContinueWith(t => { jobDone = true; });
            }
        }

        private void RefreshLogEntries(List<LogEntry> list, bool clear)
        {
            if (!Dispatcher.CheckAccess())
            {
                // Re-enters on the dispatcher thread and blocks the background task until the
                // entries are added.
                Dispatcher.Invoke(() => RefreshLogEntries(list, clear));
                return;
            }

            if (clear)
                logEntries.Clear();

            foreach (var logEntry in list)
            {
                logEntries.Add(logEntry);
            }
        }

        private Task getLogEntries()
        {
            return new Task(() =>
            {
                bool clear = false;
                string logFile = Path.Combine(ProjectManager.LocalRepositoryPath, "Logs", "current");
                List<LogEntry> newLogEntries = new List<LogEntry>();
                try
                {
                    // FileShare.ReadWrite lets the file open while a writer still holds it.
                    using (FileStream stream = File.Open(logFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        var stop = reader.BaseStream.Length;
                        // Nothing new was written, so the collection is left untouched.
                        if (offset == stop)
                            return;
                        else if (offset > stop)
                        {
                            // For example, with an offset of 5000 and a 200-byte file, reading
                            // restarts at byte 0 and the old entries are cleared.
                            offset = 0;
                            clear = true;
                        }
                        reader.BaseStream.Seek(offset, SeekOrigin.Begin);
                        while (reader.Peek() >= 0)
                        {
                            string line = reader.ReadLine();
                            newLogEntries.Add(new LogEntry(line));
                        }
                        offset = reader.BaseStream.Length;
                    }
                    RefreshLogEntries(newLogEntries, clear);
                }
                catch (Exception ex)
                {
                    // Errors such as a missing file are traced, and the existing entries stay as
                    // they were.
                    Log.TraceException(ex);
                }
            }, TaskCreationOptions.AttachedToParent);
        }
    }
}
