namespace CyvaTixApi
{
    using System;
    using System.IO;
    using IPSxCore;

    /// <summary>
    /// The signal files the service and an automatic-capture console (IPSxConsole -capture) share,
    /// one folder per project under the data folder: the console touches "&lt;task&gt;.up" once it
    /// is ready and ends when it goes; the service touches "&lt;task&gt;.start" to start one
    /// capture session, which the console deletes when the session ends.
    /// </summary>
    public partial class TaskManager
    {
        public static string GetSignalDir(Guid projectId) => Path.Combine(SystemVariables.GetDataDir(), "Signals", projectId.ToString());

        public static string GetUpSignal(Guid projectId, int task) => Path.Combine(GetSignalDir(projectId), task + ".up");

        public static string GetStartSignal(Guid projectId, int task) => Path.Combine(GetSignalDir(projectId), task + ".start");

        /// <summary>The names of one task's signals (for a FileSystemWatcher).</summary>
        public static string GetSignalFilter(int task) => task + ".*";
    }
}
