using System;
using System.Diagnostics;
using System.IO;

namespace IPSxCore
{
    /// <summary>
    /// How much the log keeps: a message is written when its level is at or below Log.LogLevel.
    /// Information, Verbose and Debug are 0, 1, 2 (the manager's level list relies on it).
    /// </summary>
    public enum LogLevel
    {
        Error = -2,
        Warning = -1,
        Information = 0,
        Info = Information,
        Verbose = 1,
        Debug = 2,
        Min = Error,
        Max = Debug,
    }

    /// <summary>A running time measure started by Log.Start.</summary>
    public class Timer
    {
        internal Timer(string name)
        {
            Name = name;
            Watch = Stopwatch.StartNew();
        }

        public string Name { get; }

        public Stopwatch Watch { get; }

        public TimeSpan Elapsed => Watch.Elapsed;
    }

    /// <summary>
    /// The application trace: messages go to System.Diagnostics.Trace and, once Initialize ran,
    /// to the log file &lt;LogDir&gt;\&lt;process name&gt;.log that the programs collect.
    /// </summary>
    public static class Log
    {
        private static readonly object Sync = new object();
        private static TextWriterTraceListener fileListener;
        private static string logDir;

        public static LogLevel LogLevel { get; set; } = LogLevel.Information;

        /// <summary>The folder of the application log files (default: &lt;data dir&gt;\Logs).</summary>
        public static string LogDir
        {
            get => logDir ?? Path.Combine(SystemVariables.GetDataDir(), "Logs");
            set => logDir = value;
        }

        /// <summary>The log file of this process.</summary>
        public static string LogFile => Path.Combine(LogDir, Process.GetCurrentProcess().ProcessName + ".log");

        /// <summary>Opens the log file (creating LogDir); tracing goes on to Trace alone if it cannot be opened.</summary>
        public static void Initialize()
        {
            Trace.AutoFlush = true;
            StartTracing();
        }

        /// <summary>(Re)opens the log file after StopTracing.</summary>
        public static void StartTracing()
        {
            lock (Sync)
            {
                if (fileListener != null)
                    return;
                try
                {
                    Directory.CreateDirectory(LogDir);
                    var writer = new StreamWriter(new FileStream(LogFile, FileMode.Append, FileAccess.Write, FileShare.ReadWrite)) { AutoFlush = true };
                    fileListener = new TextWriterTraceListener(writer, "IPSxCore.Log");
                    Trace.Listeners.Add(fileListener);
                }
                catch (Exception e)
                {
                    Trace.TraceWarning("Log file cannot be opened: " + e.Message);
                }
            }
        }

        /// <summary>Closes the log file, so the log files can be copied; StartTracing opens it again.</summary>
        public static void StopTracing()
        {
            lock (Sync)
            {
                if (fileListener == null)
                    return;
                Trace.Listeners.Remove(fileListener);
                fileListener.Flush();
                fileListener.Close();
                fileListener = null;
            }
        }

        public static bool IsEnabled(LogLevel level) => level <= LogLevel;

        public static void TraceError(string message)
        {
            Write(LogLevel.Error, message);
        }

        public static void TraceError(string format, params object[] args)
        {
            Write(LogLevel.Error, Format(format, args));
        }

        public static void TraceWarning(string message)
        {
            Write(LogLevel.Warning, message);
        }

        public static void TraceWarning(string format, params object[] args)
        {
            Write(LogLevel.Warning, Format(format, args));
        }

        public static void TraceInformation(string message)
        {
            Write(LogLevel.Information, message);
        }

        public static void TraceInformation(string format, params object[] args)
        {
            Write(LogLevel.Information, Format(format, args));
        }

        public static void TraceDebug(string message)
        {
            Write(LogLevel.Debug, message);
        }

        /// <summary>Logs an exception as an error: its message, inner exceptions and stack.</summary>
        public static void TraceException(Exception exception)
        {
            TraceException(exception, null);
        }

        /// <summary>Logs an exception as an error, after the context text.</summary>
        public static void TraceException(Exception exception, string context)
        {
            if (exception == null)
                return;
            var text = string.IsNullOrEmpty(context) ? exception.ToString() : context + ": " + exception;
            Write(LogLevel.Error, text);
        }

        /// <summary>Starts a time measure; Stop logs its duration at Debug level.</summary>
        public static Timer Start(string name)
        {
            return new Timer(name);
        }

        public static void Stop(Timer timer)
        {
            if (timer == null)
                return;
            timer.Watch.Stop();
            Write(LogLevel.Debug, $"{timer.Name}: {timer.Elapsed.TotalMilliseconds:0} ms");
        }

        private static string Format(string format, object[] args)
        {
            if (args == null || args.Length == 0)
                return format;
            try
            {
                return string.Format(format, args);
            }
            catch (FormatException)
            {
                return format + " " + string.Join(" ", args);
            }
        }

        private static void Write(LogLevel level, string message)
        {
            if (!IsEnabled(level))
                return;
            var line = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} [{System.Threading.Thread.CurrentThread.ManagedThreadId}] {message}";
            switch (level)
            {
                case LogLevel.Error:
                    Trace.TraceError(line);
                    break;
                case LogLevel.Warning:
                    Trace.TraceWarning(line);
                    break;
                default:
                    Trace.TraceInformation(line);
                    break;
            }
        }
    }
}
