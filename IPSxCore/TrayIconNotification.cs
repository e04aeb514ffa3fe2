using System;
using System.IO;
using System.IO.Pipes;

namespace IPSxCore
{
    /// <summary>The icon a tray notification shows.</summary>
    public enum NotifyIcon
    {
        None,
        Information,
        Warning,
        Error,
    }

    /// <summary>
    /// Notifications for the tray icon: each is a line "&lt;icon&gt;|&lt;message&gt;" written into
    /// the named pipe PipeName that the tray program listens on. Without a listener the
    /// notification is dropped.
    /// </summary>
    public static class TrayIconNotification
    {
        private static readonly object sync = new object();
        private static StreamWriter writer;

        public static string PipeName { get; set; }

        public static void Send(string message, NotifyIcon icon)
        {
            lock (sync)
            {
                if (writer == null)
                {
                    var pipe = new NamedPipeClientStream(".", PipeName, PipeDirection.Out);
                    try
                    {
                        pipe.Connect(100);
                    }
                    catch (Exception ex) when (ex is TimeoutException || ex is IOException)
                    {
                        pipe.Dispose();
                        return;
                    }
                    writer = new StreamWriter(pipe) { AutoFlush = true };
                }
                try
                {
                    writer.WriteLine(icon + "|" + message);
                }
                catch (IOException)
                {
                    StopNotifications();
                }
            }
        }

        /// <summary>Closes the connection to the tray; a later notification connects again.</summary>
        public static void StopNotifications()
        {
            lock (sync)
            {
                try
                {
                    writer?.Dispose();
                }
                catch (IOException)
                {
                }
                writer = null;
            }
        }
    }
}
