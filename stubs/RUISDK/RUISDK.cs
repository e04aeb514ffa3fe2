// Stand-in for the usage-analytics SDK (the main class of the 5.4.2 wrapper whose support types
// are in 050_RUISDK542). Nothing is sent to an analytics server: every event the SDK is sent
// while started is appended as one line to a local file.
using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace RUISDK_5_4_2
{
    public class RUISDK
    {
        private readonly object sync = new object();

        /// <param name="eventFile">The file the events are recorded in.</param>
        public RUISDK(string eventFile)
        {
            if (string.IsNullOrEmpty(eventFile))
                throw new RUISDKCreationException("No event file given.");
            EventFile = eventFile;
        }

        public string EventFile { get; private set; }

        public bool IsStarted { get; private set; }

        public void StartSDK()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(EventFile)));
            IsStarted = true;
        }

        public void StopSDK()
        {
            IsStarted = false;
        }

        public void TrackEventNumeric(string category, string name, double value)
        {
            Record(category, name, value.ToString(CultureInfo.InvariantCulture));
        }

        public void TrackEventCustom(string category, string name, RUINameValuePair[] data)
        {
            Record(category, name, string.Join(";", (data ?? new RUINameValuePair[0]).Select(p => p.name + "=" + p.value)));
        }

        private void Record(string category, string name, string value)
        {
            if (!IsStarted)
                return;
            lock (sync)
                File.AppendAllText(EventFile, string.Join("\t", DateTime.Now.ToString("s", CultureInfo.InvariantCulture), category, name, value) + Environment.NewLine);
        }
    }
}
