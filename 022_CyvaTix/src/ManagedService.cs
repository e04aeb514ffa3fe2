using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Windows.Threading;
using IPSxCore;
using CyvaTixApi;

namespace CyvaTix
{
    /// <summary>
    /// The service side of the managed projects that BatchService runs: the host of the plug-ins,
    /// the local project service, the project and batch in hand, their locks and errors, and the
    /// service's log (the repository's log, Logs/current).
    /// </summary>
    public class ManagedService : ServiceBase, IApplication
    {
        protected ManagedProjectLocalService localService;
        protected IManagedProjectService currentService;
        protected ManagedProject currentProject;
        protected ManagedBatch currentBatch;
        protected bool useRemote;
        protected string hostName;
        protected Dictionary<Guid, ProjectTracker> _projectTrackers;

        private string lastError;
        private bool started;

        public event AppEventHandler Event;

        public void SendEvent(AppEvent appEvent)
        {
            Event?.Invoke(appEvent);
        }

        public Dispatcher Dispatcher => null;

        public IntPtr WindowHandle => IntPtr.Zero;

        /// <summary>Starts the service in this process (runAsConsole).</summary>
        public void ManualStart(string[] args)
        {
            started = true;
            OnStart(args);
        }

        /// <summary>Stops it once (on a key, then again at the process's exit).</summary>
        public void ManualStop()
        {
            if (!started)
                return;
            started = false;
            OnStop();
        }

        protected void OnAppEvent(AppEvent appEvent)
        {
            Trace("Event " + appEvent.Name, LogLevel.Debug);
        }

        protected void Trace(string message, LogLevel level)
        {
            if (IPSxCore.Log.IsEnabled(level))
                IPSxCore.Log.TraceInformation(message);
        }

        /// <summary>Writes into the service's log (and the trace).</summary>
        protected void ServiceLog(string message)
        {
            IPSxCore.Log.TraceInformation(message);
            localService?.Log(message, currentProject?.Name, currentBatch?.Name, null, null);
        }

        /// <summary>Logs a message; an error is kept as the last error (see GetLastError).</summary>
        protected void Log(string title, string message = null, bool error = false)
        {
            string text = message == null ? title : title + ": " + message;
            if (error)
            {
                lastError = message ?? title;
                IPSxCore.Log.TraceError(text);
            }
            ServiceLog(text);
        }

        protected string GetLastError() => lastError;

        private void Unlock(bool force)
        {
            localService.TryUnlockAllManagedProjects(force);
            localService.TryUnlockAllSharedProjects(force);
            foreach (var project in localService.ManagedProjects.Concat(localService.SharedProjects).ToArray())
            {
                foreach (var batchId in localService.GetBatchIds(project.Id))
                {
                    var batch = localService.GetManagedBatch(project.Id, batchId);
                    // A batch read back has no owner. The forced pass (at start, before any worker runs) asks its
                    // lock: free, or held by the service's user (a worker that died); a batch another user holds is
                    // left alone. The unforced pass leaves the locks of running workers.
                    if (batch != null && (force ? localService.CanLockBatch(batchId) : !batch.CheckedIn))
                        localService.TryUnlockBatch(project.Id, batch, force);
                }
            }
        }

        /// <summary>Releases the locks the service holds on projects and batches.</summary>
        protected void UnlockAll() => Unlock(false);

        /// <summary>Removes every lock left in the repository (by processes that died).</summary>
        protected void RemoveAllLocks() => Unlock(true);

        /// <summary>Forgets the errors the projects were left with.</summary>
        protected void RemoveAllError()
        {
            localService.UpdateManagedProjects();
            localService.UpdateSharedProjects();
            foreach (var project in localService.ManagedProjects)
                localService.GetManagedProjectError(project.Id, true);
            foreach (var project in localService.SharedProjects)
                localService.GetSharedProjectError(project.Id, true);
        }

        /// <summary>Batches of the current project left in progress and unlocked (their worker died) are set in error.</summary>
        protected void RemoveDeadBatches()
        {
            foreach (var snapshot in currentService.GetBatchSnapshots(currentProject.Id).Where(b => !b.Locked && b.Status == ActivityStatus.InProgress))
            {
                var batch = currentService.GetManagedBatch(currentProject.Id, snapshot.Id);
                if (batch != null && currentService.TryLockBatch(currentProject.Id, batch))
                {
                    currentService.UpdateManagedBatch(batch, ActivityStatus.Error, User.AutomaticUserId, "Dead batch", false);
                    currentService.TryUnlockBatch(currentProject.Id, batch);
                }
            }
        }

        /// <summary>The capture cache of the current project: removed when nothing is left in it, else its batches are reported.</summary>
        protected void RecoverFromCache()
        {
            string cache = SystemVariables.GetCacheDirectory(currentProject.Name);
            if (!Directory.Exists(cache))
                return;
            if (Directory.GetFiles(cache, "*", SearchOption.AllDirectories).Length == 0)
                FileIO.TryDeleteDirectory(cache, "*.*");
            else
                foreach (string folder in Directory.GetDirectories(cache))
                    ServiceLog(currentProject.Name + ": left in cache " + Path.GetFileName(folder));
        }

        /// <summary>Asks for the content of the current batch (the synchronisation downloads it).</summary>
        protected void DoRequestBatch()
        {
            if (!currentService.TryLockBatch(currentProject.Id, currentBatch))
                return;
            currentBatch.ContentState = ContentState.Requested;
            currentService.SaveManagedBatchState(currentBatch);
            currentService.TryUnlockBatch(currentProject.Id, currentBatch);
        }

        /// <summary>A discarded batch goes back to Ready in its activity.</summary>
        protected void DoSwitchDiscardedToReady() => Switch(false);

        /// <summary>A batch on hold goes on, Ready in the next activity.</summary>
        protected void DoSwitchToNextActivity() => Switch(true);

        private void Switch(bool nextActivity)
        {
            if (!currentService.TryLockBatch(currentProject.Id, currentBatch))
                return;
            currentService.UpdateManagedBatch(currentBatch, ActivityStatus.Ready, User.AutomaticUserId, string.Empty, nextActivity);
            currentService.TryUnlockBatch(currentProject.Id, currentBatch);
        }

        /// <summary>Loads the current project's definition from its files (now the current project); false (and the error logged) when it can't.</summary>
        protected bool LoadManagedProject() => Load(currentService.DownloadManagedProjectFiles(currentProject));

        protected bool LoadSharedProject() => Load(currentService.DownloadSharedProjectFiles(currentProject));

        private bool Load(string folder)
        {
            try
            {
                var project = new Project(null, true) { FilePath = Directory.GetFiles(folder, "*.ipsx").First() };
                project.Load(true);
                return true;
            }
            catch (Exception ex)
            {
                Log(currentProject.Name, ex.Message, true);
                return false;
            }
        }

        /// <summary>The index of the snapshot's activity in the current project (0 capture, 1 validation, 2 exportation).</summary>
        protected int ActivityIndex(BatchSnapshot snapshot) => currentProject.Activities.IndexOf(currentProject.Activities[snapshot.Activity]);
    }
}
