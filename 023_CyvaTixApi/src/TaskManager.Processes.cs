namespace CyvaTixApi
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using IPSxCore;

    /// <summary>A worker the service started: IPSxConsole.exe on a project (capture, activity 0) or a batch (validation 1, export 2).</summary>
    public class ProjectTask
    {
        public Guid projectId;
        public Guid batchId;
        public int activity;
        public int pid;
        public Process process;
    }

    /// <summary>
    /// The workers of the background service, one process per task, at most Tasks at once: an
    /// automatic capture per project (kept running, a session started through its signal files)
    /// and a validation or export per batch.
    /// </summary>
    public partial class TaskManager
    {
        private readonly List<ProjectTask> tasks = new List<ProjectTask>();
        private readonly HashSet<Guid> upSeen = new HashSet<Guid>();
        private ProcessPriorityClass priority = ProcessPriorityClass.Normal;

        /// <summary>The worker program (default: IPSxConsole.exe beside the service).</summary>
        public static string ConsolePath { get; set; }

        public int Tasks { get; set; } = DefaultTasks;

        private IEnumerable<ProjectTask> Running => tasks.Where(t => !t.process.HasExited);

        public bool IsFull
        {
            get
            {
                lock (tasks)
                    return Running.Count() >= Tasks;
            }
        }

        private ProjectTask FindCapture(Guid projectId) => Running.FirstOrDefault(t => t.projectId == projectId && t.activity == 0);

        /// <summary>
        /// A capture can start when the project has no capture worker yet, or its worker is up and idle: its own up signal
        /// (Capture deletes a dead worker's before starting a new one) seen on an earlier pass (the worker watches for the
        /// start signal only once it has touched it) and no start signal.
        /// </summary>
        public bool CanCapture(Guid projectId)
        {
            lock (tasks)
            {
                bool idle = FindCapture(projectId) == null;
                if (idle || !File.Exists(GetUpSignal(projectId, 0)))
                    upSeen.Remove(projectId);
                else if (!upSeen.Add(projectId))
                    idle = !File.Exists(GetStartSignal(projectId, 0));
                return idle;
            }
        }

        /// <summary>
        /// Starts the project's capture worker from no signals (a worker killed hard leaves its own), or a capture session
        /// of the one that is up.
        /// </summary>
        public bool Capture(Guid projectId)
        {
            lock (tasks)
            {
                if (FindCapture(projectId) == null)
                {
                    ResetTask(projectId, 0);
                    return Start("-capture", projectId, Guid.Empty, 0);
                }
                File.WriteAllText(GetStartSignal(projectId, 0), string.Empty);
                return true;
            }
        }

        public bool CanValidate(Guid projectId, Guid batchId) => CanProcess(batchId);

        public bool Validate(Guid projectId, Guid batchId) => Start("-validate", projectId, batchId, 1);

        public bool CanExport(Guid projectId, Guid batchId) => CanProcess(batchId);

        public bool Export(Guid projectId, Guid batchId) => Start("-export", projectId, batchId, 2);

        private bool CanProcess(Guid batchId)
        {
            lock (tasks)
                return !Running.Any(t => t.batchId == batchId);
        }

        private bool Start(string command, Guid projectId, Guid batchId, int activity)
        {
            string args = command + " \"" + SystemVariables.ApplicationName + "\" \"" + SystemVariables.GetDataDir() + "\" " + projectId + (batchId == Guid.Empty ? string.Empty : " " + batchId);
            var start = new ProcessStartInfo(ConsolePath ?? Path.Combine(SystemVariables.InstallDir, "IPSxConsole.exe"), args) { UseShellExecute = false, CreateNoWindow = true };
            Process process;
            try
            {
                process = Process.Start(start);
            }
            catch (Exception e)
            {
                Log.TraceError("IPSxConsole " + args + ": " + e.Message);
                return false;
            }
            try
            {
                process.PriorityClass = priority;
            }
            catch (Exception)
            {
            }
            lock (tasks)
                tasks.Add(new ProjectTask { projectId = projectId, batchId = batchId, activity = activity, pid = process.Id, process = process });
            return true;
        }

        /// <summary>Ends the project's task: a capture worker ends when its up signal goes.</summary>
        public void ResetTask(Guid projectId, int task)
        {
            FileIO.TryDelete(GetStartSignal(projectId, task));
            FileIO.TryDelete(GetUpSignal(projectId, task));
        }

        /// <summary>The project's workers that have ended (forgotten here).</summary>
        public ProjectTask[] ConsumeCompletedTasks(Guid projectId)
        {
            lock (tasks)
            {
                var completed = tasks.Where(t => t.projectId == projectId && t.process.HasExited).ToArray();
                tasks.RemoveAll(completed.Contains);
                return completed;
            }
        }

        /// <summary>Ends the capture workers of the projects no longer listed.</summary>
        public void Synchronize(Guid[] projectIds)
        {
            lock (tasks)
                foreach (var task in Running.Where(t => t.activity == 0 && !projectIds.Contains(t.projectId)).ToArray())
                    ResetTask(task.projectId, 0);
        }

        /// <summary>The workers run at the service's priority.</summary>
        public void UpdatePriorities(ProcessPriorityClass priorityClass)
        {
            lock (tasks)
            {
                priority = priorityClass;
                foreach (var task in Running)
                {
                    try
                    {
                        task.process.PriorityClass = priorityClass;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>Ends every worker: the capture workers through their signals, each waited for up to 3 s, then killed.</summary>
        public void KillAll()
        {
            lock (tasks)
            {
                foreach (var task in tasks.Where(t => t.activity == 0))
                    ResetTask(task.projectId, 0);
                foreach (var task in Running.ToArray())
                {
                    if (!task.process.WaitForExit(3000))
                    {
                        try
                        {
                            task.process.Kill();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                tasks.Clear();
            }
        }
    }
}
