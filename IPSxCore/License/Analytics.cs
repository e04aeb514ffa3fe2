using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using RUISDK_5_4_2;

namespace IPSxCore
{
    /// <summary>
    /// Usage analytics: the pages scanned and output, and the operations of the projects that
    /// scanned them, sent to the usage-analytics SDK between RuiInitialize and RuiShutdown. A
    /// failure of the SDK is traced and never stops the work.
    /// </summary>
    public static class Analytics
    {
        private static readonly object sync = new object();
        private static RUISDK sdk;

        /// <summary>The local file the SDK records the events in.</summary>
        public static readonly string EventFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "IPSxCore", "Analytics.log");

        public static void RuiInitialize()
        {
            Run(() =>
            {
                if (sdk != null)
                    return;
                var started = new RUISDK(EventFile);
                started.StartSDK();
                sdk = started;
            });
        }

        public static void RuiShutdown()
        {
            Run(() =>
            {
                if (sdk == null)
                    return;
                sdk.StopSDK();
                sdk = null;
            });
        }

        public static void TrackEventNumeric(string category, string name, double value)
        {
            Run(() => sdk?.TrackEventNumeric(category, name, value));
        }

        /// <summary>
        /// One "Operation" event per operation of the project (its RUIName), with the pages and
        /// the operation's AnalyticsInfo. The project is a CyvaTixApi.Project, which this
        /// assembly cannot name, so its AllOperations are reached late-bound.
        /// </summary>
        public static void TrackOperations(object project, double pages)
        {
            Run(() =>
            {
                if (sdk == null || project == null)
                    return;
                foreach (dynamic operation in ((dynamic)project).AllOperations)
                {
                    string name = operation.RUIName;
                    if (string.IsNullOrEmpty(name))
                        continue;
                    IEnumerable<KeyValuePair<string, string>> info = operation.AnalyticsInfo ?? new List<KeyValuePair<string, string>>();
                    var data = new[] { new RUINameValuePair("Pages", pages.ToString(CultureInfo.InvariantCulture)) }
                        .Concat(info.Select(i => new RUINameValuePair(i.Key, i.Value)));
                    sdk.TrackEventCustom("Operation", name, data.ToArray());
                }
            });
        }

        private static void Run(Action action)
        {
            try
            {
                lock (sync)
                    action();
            }
            catch (Exception e)
            {
                Trace.WriteLine("Analytics: " + e);
            }
        }
    }
}
