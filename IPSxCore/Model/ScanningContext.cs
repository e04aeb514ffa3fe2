using System;
using System.IO;
using System.Linq;

namespace IPSxCore
{
    /// <summary>
    /// One capture session: its cache folder (a new one under the project's cache), where the page
    /// images it makes are kept until their batch is checked in.
    /// </summary>
    public class ScanningContext
    {
        public ScanningContext(string directoryName)
        {
            DirectoryName = directoryName;
            Directory.CreateDirectory(directoryName);
        }

        public string DirectoryName { get; }

        public bool IsStopped { get; private set; }

        /// <summary>True while the session's folder holds no file.</summary>
        public bool IsEmpty => !Directory.Exists(DirectoryName) || !Directory.EnumerateFiles(DirectoryName, "*", SearchOption.AllDirectories).Any();

        /// <summary>The session takes no more images.</summary>
        public void Stop() => IsStopped = true;
    }

    public partial class Node
    {
        /// <summary>The capture session running now, null between sessions.</summary>
        public static ScanningContext CurrentScanningContext { get; private set; }

        /// <summary>Starts a capture session with a folder of its own under the cache folder.</summary>
        public static ScanningContext NewScanningContext()
        {
            CurrentScanningContext = new ScanningContext(System.IO.Path.Combine(SystemVariables.CacheDirectory, Guid.NewGuid().ToString("N")));
            return CurrentScanningContext;
        }

        /// <summary>Ends the session: stopped, and no longer the current one.</summary>
        public static void StopScanningContext(ScanningContext context)
        {
            context?.Stop();
            if (CurrentScanningContext == context)
                CurrentScanningContext = null;
        }
    }
}
