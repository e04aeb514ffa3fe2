namespace CyvaTixApi
{
    using System.Collections.Generic;
    using IPSxCore;

    // Members of Project its other parts use and none holds.
    public partial class Project
    {
        /// <summary>Free options of the project file (Option elements: key and text).</summary>
        public Dictionary<string, string> Options { get; private set; }

        /// <summary>Seconds the scan summary stays shown.</summary>
        public int ScanSummaryTimeout { get; set; }

        /// <summary>Counts one more batch or document of the named type in the counters under path.</summary>
        public void IncrementCounter(string path, ItemType type, string name)
        {
            if (type == ItemType.Batch)
                IncrementBatchCounter(path, name);
            else if (type == ItemType.Document)
                IncrementDocumentCounter(path, name);
        }
    }
}
