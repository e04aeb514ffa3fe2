// Stand-in for the invoice extraction engine (XtractFS), which can't be had here: it is compiled into
// CyvaTixApi (its calls take the API's batches and give its activity states). There is no engine, so no
// batch is validated by it, and its licence is never generated.
using System;
using System.IO;
using IPSxCore;

namespace CyvaTixApi
{
    public class XtractFS
    {
        public static XtractFS Instance { get; } = new XtractFS();

        /// <summary>The engine's own logs.</summary>
        public string LogsXFSPath => Path.Combine(SystemVariables.GetDataDir(), "XtractFS", "Logs");

        private string DiscardFolder => Path.Combine(SystemVariables.GetDataDir(), "XtractFS", "Discard");

        /// <summary>Asks the engine for its licence: refused, no licence is made.</summary>
        public bool GenerateLicense()
        {
            Log.TraceWarning("XtractFS: no licence is generated");
            return false;
        }

        /// <summary>Tells the engine a batch was deleted: a signal file named after it.</summary>
        public void DropDiscardSignal(Guid batchId)
        {
            Directory.CreateDirectory(DiscardFolder);
            File.WriteAllText(Path.Combine(DiscardFolder, batchId + ".discard"), string.Empty);
        }

        /// <summary>Removes the discard signals (the engine drops what it held of those batches).</summary>
        public void CleanUpDiscardedBatches()
        {
            if (!Directory.Exists(DiscardFolder))
                return;
            foreach (var signal in Directory.GetFiles(DiscardFolder, "*.discard"))
                FileIO.TryDelete(signal);
        }

        /// <summary>Validation of an invoice batch by the engine: without it the batch is in error.</summary>
        public ActivityStatus Validate(Node batch, out string errorId)
        {
            errorId = "XtractFSNotAvailable";
            return ActivityStatus.Error;
        }
    }
}
