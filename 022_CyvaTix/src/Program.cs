/*
 * Runs the batch service either under the service control manager or as a console program that
 * stops on a key press. The console mode is chosen when the runAsConsole setting equals true in
 * any letter case. A ProcessExit handler calls ManualStop on the stored service instance when the
 * process ends.
 */
using System;
using System.Diagnostics;
using System.ServiceProcess;
using System.Configuration;

namespace CyvaTix
{
    static class Program
    {
        /// <summary>
        /// Stays null when the event source is not registered, so users must check it before
        /// writing.
        /// </summary>
        internal static EventLog Log
        {
            get;
            private set;
        }

        private static BatchService service;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            // The handler is registered before any service exists and checks for null itself.
            System.AppDomain.CurrentDomain.ProcessExit += new EventHandler(domain_ProcessExit);

            string local = Environment.MachineName;

            if (EventLog.SourceExists("IPS12Service"))
            {
                Log = new EventLog(EventLog.LogNameFromSourceName("IPS12Service", local), local, "IPS12Service");
                Log.WriteEntry("Start IPS12Service", EventLogEntryType.Information);
            }

            string runAsConsole = string.Empty;

            try
            {
                // A missing key gives null, which is not equal to true, so service mode is chosen.
                runAsConsole = ConfigurationManager.AppSettings["runAsConsole"];
            }
            catch
            {
            }

            bool runAsInteractive = string.Equals(runAsConsole, "true", StringComparison.InvariantCultureIgnoreCase);

            if (runAsInteractive)
            {
                // The console is widened to 200 columns, clamped to the largest width the screen
                // allows.
                int newWidth = 200;
                if (newWidth > Console.LargestWindowWidth)
                {
                    newWidth = Console.LargestWindowWidth;
                }

                try
                {
                    Console.WindowWidth = newWidth;
                }
                catch (NotSupportedException)
                {
                    // Mono's terminals can't be resized.
                }

                Console.WriteLine("* IPS12 Service *");

                service = new BatchService();
                service.ManualStart(args);

                Console.WriteLine("IPS12Service on " + local);
                Console.WriteLine("Press any key to stop.");
                Console.ReadKey(true);

                service.ManualStop();
            }
            else
            {
                // The instance is kept in the field so the ProcessExit handler can stop it;
                // ServiceBase.Run blocks until the service stops.
                ServiceBase[] ServicesToRun = new ServiceBase[] { service = new BatchService() };
                ServiceBase.Run(ServicesToRun);
            }
        }

        private static void domain_ProcessExit(object sender, EventArgs e)
        {
            if (service != null)
            {
                service.ManualStop();
            }
        }
    }
}
