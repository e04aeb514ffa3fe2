/*
 * Reconciles projects and their batches between a local project service and a remote project
 * server. Init supplies the server and logs in the client user. Each Run then calls UpdateProjects
 * to delete, refresh or download projects. For every returned non-shared project the user may work
 * on, Run does a one-time recovery the first time it sees the project and batch synchronisation
 * through UpdateBatches after that. UpdateBatches classifies paired snapshots and dispatches
 * upload, download, request, create, update and delete steps. These steps mostly lock the local
 * side before the server side, change states or metadata, then unlock, raising the interprocess
 * counter around transfers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IPSxCore;
using CyvaTixApi;

namespace CyvaTix
{
    /// <summary>
    /// Service is set by both constructors, while Server stays null until a constructor or Init
    /// provides one; Run returns at once while Server is null.
    /// </summary>
    internal class SynchronizeToServer
    {
        /// <summary>
        /// Initialised against SystemVariables.ActivitySemaphore at the start of each upload or
        /// download and switched on for the transfer; each return taken after SetOn is preceded by
        /// SetOff or passes through a finally that calls it.
        /// </summary>
        private readonly InterprocessCounter _backgroundActivityCounter = new InterprocessCounter();
        /// <summary>
        /// Ids of projects Run has already seen in this instance; membership chooses between the
        /// one-time RecoverBatches pass and the regular UpdateBatches pass, so recovery runs once
        /// per project for the lifetime of the instance.
        /// </summary>
        private readonly HashSet<Guid> _firstTimeSet = new HashSet<Guid>();

        /// <summary>
        /// Client stays null until Init assigns it, and the authorization checks in Run,
        /// CanUploadBatch and CanRequestBatch use it as it is.
        /// </summary>
        public SynchronizeToServer(ProjectManagerRemoteService server, ManagedProjectLocalService service)
        {
            Server = server;
            Service = service;
        }

        /// <summary>
        /// Builds a local service for User.AutoSyncUser with no server, so Run does nothing until
        /// Init supplies one.
        /// </summary>
        public SynchronizeToServer()
        {
            _firstTimeSet = new HashSet<Guid>();
            Service = new ManagedProjectLocalService(User.AutoSyncUser);
            Server = null;
        }

        /// <summary>
        /// Evaluated on each access, so callers get whatever configuration is current at that
        /// moment rather than one captured earlier.
        /// </summary>
        private ProjectManager ProjectManager => Service.ProjectManagerService.CurrentConfiguration;

        private ProjectManagerRemoteService Server { get; set; }

        private ManagedProjectLocalService Service { get; }

        private User Client { get; set; }

        /// <summary>
        /// Server is replaced by the argument only if it is a ProjectManagerRemoteService; any
        /// other type, or null, leaves Server null and makes Run a no-op. Client is stored before
        /// the checks, so it changes even when no login follows.
        /// </summary>
        public void Init(ManagedProjectRemoteService remoteService, User clientUser)
        {
            Server = remoteService as ProjectManagerRemoteService;
            Client = clientUser;

            if (Server == null)
            {
                return;
            }

            if (Client == null)
            {
                return;
            }

            // Login is skipped when the server session already uses the client's name; the
            // comparison is case-sensitive, so "ABC" against "abc" logs in again.
            if (string.Equals(Server.CurrentUsername, Client.Name, StringComparison.InvariantCulture))
            {
                return;
            }

            Server.Login(clientUser.Name, clientUser.Password, false);
        }

        /// <summary>
        /// Returns the local ManagedProject objects for projects found on both sides, plus the
        /// server objects of projects just downloaded; projects deleted locally are not returned,
        /// and a common project missing from ProjectManager's lists is left out.
        /// </summary>
        public IEnumerable<ManagedProject> UpdateProjects()
        {
            var retVal = new List<ManagedProject>();

            // Both sides refresh their managed and shared lists first, so the comparison below
            // works on current data.
            Server.UpdateManagedProjects();
            Server.UpdateSharedProjects();

            Service.UpdateManagedProjects();
            Service.UpdateSharedProjects();

            // ToArray fixes each side's combined list, so the deferred Except and Intersect below
            // are evaluated against these arrays even after the loops delete or save projects.
            var leftProjects
                = Service.ManagedProjects.Concat(Service.SharedProjects).ToArray();

            var rightProjects
                = Server.ManagedProjects.Concat(Server.SharedProjects).ToArray();

            // All three set operations match through IdentityComparer; Except and Intersect also
            // return each match only once under that comparer.
            IEqualityComparer<ManagedProjectTO> comparer
                = new IdentityComparer<ManagedProjectTO>();

            IEnumerable<ManagedProjectTO> localExceptProjects = leftProjects.Except(rightProjects, comparer);
            IEnumerable<ManagedProjectTO> serverExceptProjects = rightProjects.Except(leftProjects, comparer);
            // Intersect yields elements of its first argument, so each common entry is the
            // server's transfer object and its ModificationDateTime is the server's timestamp.
            IEnumerable<ManagedProjectTO> commonProjectTos = rightProjects.Intersect(leftProjects, comparer);

            // Projects only the local side lists are deleted locally when the local record has
            // ShareProject set; a missing or unshared local record is kept.
            foreach (var localExceptProject in localExceptProjects)
            {
                var isShared = localExceptProject.IsShared;

                var serviceProject
                    = isShared ? Service.GetSharedProject(localExceptProject.Id, false) : Service.GetManagedProject(localExceptProject.Id, false);

                if (serviceProject?.ShareProject != true)
                {
                    continue;
                }

                Log.TraceInformation((isShared ? "Shared project " : "Project ") + localExceptProject.Name + ": deleting...");

                if (isShared)
                {
                    // RunSynchronously runs the delete task on this thread, so the "deleted" line
                    // below is written only after the task has run.
                    Service.DeleteSharedProject(serviceProject.Id).RunSynchronously();
                }
                else
                {
                    Service.DeleteManagedProject(serviceProject.Id).RunSynchronously();
                }

                Log.TraceInformation((isShared ? "Shared project " : "Project ") + localExceptProject.Name + ": deleted.");
            }

            foreach (var commonProjectTO in commonProjectTos)
            {
                var isShared = commonProjectTO.IsShared;

                // The object found here in ProjectManager's configuration is the one saved back
                // and returned to Run; if none is found the project is skipped.
                var localProject
                    = isShared ? ProjectManager.SharedProjects.FirstOrDefault(t => t.Id == commonProjectTO.Id) : ProjectManager.ManagedProjects.FirstOrDefault(t => t.Id == commonProjectTO.Id);

                if (localProject != null)
                {
                    // Any difference between the UTC timestamps triggers a refresh, e.g. local
                    // 10:00:00Z against server 10:00:01Z; equal times still refresh when the local
                    // copy is not marked shared.
                    if (DateTime.Compare(localProject.ModificationDateTime.ToUniversalTime(), commonProjectTO.ModificationDateTime.ToUniversalTime()) != 0 || !localProject.ShareProject)
                    {
                        Log.TraceInformation((isShared ? "Shared project " : "Project ") + commonProjectTO.Name + ": updating activities...");

                        localProject.UpdateActivitiesFromService(Server);
                        localProject.ShareProject = true;
                        // Copying the server's timestamp makes the next comparison equal, so an
                        // unchanged project is not refreshed again on the following Run.
                        localProject.ModificationDateTime = commonProjectTO.ModificationDateTime;

                        if (isShared)
                        {
                            ProjectManager.SaveSharedProject(localProject);
                        }
                        else
                        {
                            ProjectManager.SaveManagedProject(localProject);
                        }

                        Log.TraceInformation((isShared ? "Shared project " : "Project ") + commonProjectTO.Name + ": activities updated.");
                    }

                    // Added whether or not it was refreshed above.
                    retVal.Add(localProject);
                }
            }

            // Projects only the server lists are fetched from the server; those with ShareProject
            // set have their files downloaded and are saved into ProjectManager, the rest are
            // skipped.
            foreach (var serverExceptProject in serverExceptProjects)
            {
                var isShared = serverExceptProject.IsShared;

                var remoteProject
                    = isShared ? Server.GetSharedProject(serverExceptProject.Id, false) : Server.GetManagedProject(serverExceptProject.Id, false);

                if (remoteProject?.ShareProject != true)
                {
                    continue;
                }

                Log.TraceInformation((isShared ? "Shared project " : "Project ") + serverExceptProject.Name + ": downloading...");

                if (isShared)
                {
                    Server.DownloadSharedProjectFiles(remoteProject);
                }
                else
                {
                    Server.DownloadManagedProjectFiles(remoteProject);
                }

                if (isShared)
                {
                    ProjectManager.SaveSharedProject(remoteProject);
                }
                else
                {
                    ProjectManager.SaveManagedProject(remoteProject);
                }

                Log.TraceInformation((isShared ? "Shared project " : "Project ") + serverExceptProject.Name + ": downloaded.");

                // The remote object itself is returned, so Run's authorization checks read the
                // server's project data.
                retVal.Add(remoteProject);
            }

            return retVal;
        }

        /// <summary>
        /// Needs both Server and Service; if UpdateProjects returns nothing, no batch work happens.
        /// </summary>
        public void Run()
        {
            if (Server == null)
            {
                return;
            }

            if (Service == null)
            {
                return;
            }

            // Holds managed and shared projects alike; the loop below filters them.
            var sharedProjects = UpdateProjects().ToList();

            if (!sharedProjects.Any())
            {
                return;
            }

            foreach (var project in sharedProjects)
            {
                // Projects with IsShared are skipped entirely; only the remaining projects take
                // part in batch recovery and synchronisation.
                if (project.IsShared)
                {
                    continue;
                }

                // Administrators pass at once; otherwise at least one activity of the project must
                // be authorized or open to the client user, or the project is skipped.
                var isAuthorized = SecurityManager.HasPermissions(new[] { "Administrate" });

                if (!isAuthorized)
                {
                    isAuthorized = project.Activities.Any(a => a.IsAuthorized || a.IsUserDisconnectedOrAuthorizedFor(Client));
                }

                if (!isAuthorized)
                {
                    continue;
                }

                // Later sightings synchronise batches. The first sighting only records the id and
                // recovers, so batch transfers for a project start on the next Run.
                if (_firstTimeSet.Contains(project.Id))
                {
                    UpdateBatches(project);
                }
                else
                {
                    _firstTimeSet.Add(project.Id);

                    if (!project.IsShared)
                    {
                        RecoverBatches(project);
                    }
                }
            }
        }

        /// <summary>
        /// Pairs local and server snapshots for the project and, for each batch both sides return,
        /// resets failed local states and tries to unlock checked-out batches on either side that
        /// allows it. bRecover only decides whether "Nothing to recover" is logged.
        /// </summary>
        private void RecoverBatches(ManagedProject project)
        {
            Log.TraceWarning("Recovering stage");

            var result = new SyncBatchSnapshotList(project, Service.GetBatchSnapshots(project.Id), Server.GetBatchSnapshots(project.Id));

            var bRecover = false;

            foreach (var syncSnapshot in result)
            {
                var serviceBatch
                    = Service.GetManagedBatch(project.Id, syncSnapshot.Id);

                if (serviceBatch == null)
                {
                    continue;
                }

                var remoteBatch
                    = Server.GetManagedBatch(project.Id, syncSnapshot.Id);

                if (remoteBatch == null)
                {
                    continue;
                }

                // Server complete with a failed local side puts the local state back to
                // ContentState.Service; server empty with a failed local side puts it to
                // ContentState.Server.
                if (syncSnapshot.ServerCompletedServiceFailed)
                {
                    Log.TraceWarning("Recovering - Service side - " + serviceBatch.Name + ": resetting failed download");
                    serviceBatch.ContentState = ContentState.Service;
                    Service.SaveManagedBatchState(serviceBatch);
                    bRecover = true;
                }

                if (syncSnapshot.ServerEmptyServiceFailed)
                {
                    Log.TraceWarning("Recovering - Service side - " + serviceBatch.Name + ": resetting failed upload");
                    serviceBatch.ContentState = ContentState.Server;
                    Service.SaveManagedBatchState(serviceBatch);
                    bRecover = true;
                }

                // An unlock is attempted only when the batch is checked out and that side reports
                // it can unlock; bRecover is set by the attempt, whatever its outcome.
                if (serviceBatch.CheckedOut && Service.CanUnlockBatch(serviceBatch.Id))
                {
                    Log.TraceWarning("Recovering - Service side - " + serviceBatch.Name + ": trying to unlock batch owned by " + serviceBatch.OwnerName + "...");
                    var tryUnlock = Service.TryUnlockBatch(project.Id, serviceBatch, true);
                    Log.TraceWarning("Recovering - Service side - " + serviceBatch.Name + ": ... " + (tryUnlock ? "success" : "failure"));
                    bRecover = true;
                }

                if (remoteBatch.CheckedOut && Server.CanUnlockBatch(remoteBatch.Id))
                {
                    Log.TraceWarning("Recovering - Server side - " + remoteBatch.Name + ": trying to unlock batch owned by " + remoteBatch.OwnerName + "...");
                    var tryUnlock = Server.TryUnlockBatch(project.Id, remoteBatch, true);
                    Log.TraceWarning("Recovering - Server side - " + remoteBatch.Name + ": ... " + (tryUnlock ? "success" : "failure"));
                    bRecover = true;
                }
            }

            if (!bRecover)
            {
                Log.TraceWarning("Nothing to recover");
            }
        }

        /// <summary>
        /// Times Server.UploadBatchSync and logs bandwidth; for example, 2,097,152 bytes in 4.0 s
        /// gives 2097152 / (1024 × 4) = 512 kB/s. A zero elapsed time leaves speed at -1 instead of
        /// dividing by zero. Any exception is traced and returns false, leaving cleanup to the
        /// caller.
        /// </summary>
        private bool UploadSync(Guid projectId, ManagedBatch batch)
        {
            var error = false;

            try
            {
                var before
                    = DateTime.Now;
                var bytesUp = Server.UploadBatchSync(projectId, batch.Id);
                var time = (DateTime.Now - before).TotalSeconds;
                var speed = -1.0;
                if (time > 0)
                {
                    speed = bytesUp / (1024.0 * time);
                }

                // delta is bytes transferred minus the recorded batch size, e.g. 2,100,000 bytes
                // sent for a 2,097,152-byte batch logs 2848 B.
                Log.TraceInformation(string.Format("{0} ({1} images): upload - bw {2:0.00} kB/s - trans {3} kB - time {4:0.00} s - batch {5} kB - delta {6} B", batch.Name, batch.ImageCount, speed, bytesUp / 1024, time, batch.Size / 1024, bytesUp - batch.Size));
            }
            catch (Exception ex)
            {
                error = true;
                ex.TraceException(batch.Name + ": upload...");
            }

            return !error;
        }

        /// <summary>
        /// Copies server metadata into the local batch when the server record is in
        /// ContentState.Server and activity status or name differ. A missing batch or a local lock
        /// that can't be taken returns without change, leaving the batch for a later pass.
        /// </summary>
        private void UpdateServiceBatch(Guid projectId, Guid batchId)
        {
            var serviceBatch
                = Service.GetManagedBatch(projectId, batchId);

            if (serviceBatch == null)
            {
                return;
            }

            var remoteBatch
                = Server.GetManagedBatch(projectId, serviceBatch.Id);

            if (remoteBatch == null)
            {
                return;
            }

            if (remoteBatch.ContentState != ContentState.Server)
            {
                return;
            }

            if (remoteBatch.BatchActivityStatus == serviceBatch.BatchActivityStatus && remoteBatch.Name == serviceBatch.Name)
            {
                return;
            }

            Log.TraceInformation(serviceBatch.Name + ": updating service batch...");

            if (!Service.TryLockBatch(projectId, serviceBatch))
            {
                Log.TraceInformation(serviceBatch.Name + ": unable to lock service batch...");
                return;
            }

            // History, size and image count are copied; the check above compares status and name
            // only, so a size-only difference does not reach this point.
            serviceBatch.HistoryLog = remoteBatch.HistoryLog;
            serviceBatch.Size = remoteBatch.Size;
            serviceBatch.ImageCount = remoteBatch.ImageCount;

            Log.TraceInformation(remoteBatch.Name + ": size " + remoteBatch.Size + " Bytes - " + remoteBatch.ImageCount + " images");

            Service.UpdateManagedBatch(serviceBatch);

            // Releases the local lock taken above once the update is stored.
            Service.TryUnlockBatch(projectId, serviceBatch, true);

            Log.TraceInformation(serviceBatch.Name + ": service batch updated.");
        }

        /// <summary>
        /// Creates a server batch with the local batch's name and id, marks it ContentState.Service
        /// and copies history, size and image count. It then records the local
        /// CurrentActivityStatus and the current user's id with UpdateManagedBatch. No lock is
        /// requested beforehand; the server batch is unlocked afterwards.
        /// </summary>
        private void CreateServerBatch(Guid projectId, Guid batchId)
        {
            var serviceBatch
                = Service.GetManagedBatch(projectId, batchId);

            if (serviceBatch == null)
            {
                return;
            }

            var remoteBatch
                = Server.CreateManagedBatchSync(serviceBatch.Name, projectId, batchId);

            // Set on the new object before it is passed to UpdateManagedBatch below.
            remoteBatch.ContentState = ContentState.Service;

            Log.TraceInformation(serviceBatch.Name + ": creating server batch...");

            remoteBatch.HistoryLog = serviceBatch.HistoryLog;
            remoteBatch.Size = serviceBatch.Size;
            remoteBatch.ImageCount = serviceBatch.ImageCount;

            Log.TraceInformation(serviceBatch.Name + ": size " + remoteBatch.Size + " Bytes - " + serviceBatch.ImageCount + " images");

            Server.UpdateManagedBatch(remoteBatch, serviceBatch.CurrentActivityStatus, ProjectManager.CurrentUser.Id, "Status", false);

            Server.TryUnlockBatch(projectId, remoteBatch, true);

            Log.TraceInformation(serviceBatch.Name + ": server batch created.");
        }

        /// <summary>
        /// Works in the opposite direction to UpdateServiceBatch. It acts only when the server
        /// record is in ContentState.Service and status, name or size differ. It locks the server
        /// batch and copies history, name, size and image count from the local batch.
        /// </summary>
        private void UpdateServerBatch(Guid projectId, Guid batchId)
        {
            var serviceBatch
                = Service.GetManagedBatch(projectId, batchId);

            if (serviceBatch == null)
            {
                return;
            }

            var remoteBatch
                = Server.GetManagedBatch(projectId, batchId);

            if (remoteBatch == null)
            {
                return;
            }

            if (remoteBatch.ContentState != ContentState.Service)
            {
                return;
            }

            if (remoteBatch.BatchActivityStatus == serviceBatch.BatchActivityStatus && remoteBatch.Name == serviceBatch.Name && remoteBatch.Size == serviceBatch.Size)
            {
                return;
            }

            Log.TraceInformation(serviceBatch.Name + ": updating server batch...");

            if (!Server.TryLockBatch(projectId, remoteBatch))
            {
                Log.TraceInformation(serviceBatch.Name + ": unable to lock server batch...");
                return;
            }

            remoteBatch.HistoryLog = serviceBatch.HistoryLog;
            remoteBatch.Name = serviceBatch.Name;
            remoteBatch.Size = serviceBatch.Size;
            remoteBatch.ImageCount = serviceBatch.ImageCount;

            Log.TraceInformation(serviceBatch.Name + ": size " + remoteBatch.Size + " Bytes - " + remoteBatch.ImageCount + " images");

            Server.UpdateManagedBatch(remoteBatch, serviceBatch.CurrentActivityStatus, ProjectManager.CurrentUser.Id, "Status", false);

            Server.TryUnlockBatch(projectId, remoteBatch, true);

            Log.TraceInformation(serviceBatch.Name + ": server batch updated.");
        }

        /// <summary>
        /// Resets both sides after a client cancel: local to ContentState.Service and server to
        /// ContentState.Server. Both are saved without locks and without comparing records.
        /// </summary>
        private void UpdateBatchClientCanceled(Guid projectId, Guid batchId)
        {
            var serviceBatch
                = Service.GetManagedBatch(projectId, batchId);

            if (serviceBatch == null)
            {
                return;
            }

            var remoteBatch
                = Server.GetManagedBatch(projectId, batchId);

            if (remoteBatch == null)
            {
                return;
            }

            Log.TraceInformation(serviceBatch.Name + ": updating server and service states, batch canceled by client...");

            serviceBatch.ContentState = ContentState.Service;
            Service.SaveManagedBatchState(serviceBatch);

            remoteBatch.ContentState = ContentState.Server;
            Server.SaveManagedBatchState(remoteBatch);

            Log.TraceInformation(serviceBatch.Name + ": server and service states batch updated.");
        }

        /// <summary>
        /// Same guards and server locking as UpdateServerBatch, but only the history log is copied
        /// before UpdateManagedBatch, so name, size and image count on the server stay as they are.
        /// </summary>
        private void UpdateServerBatchClientDiscarded(Guid projectId, Guid batchId)
        {
            var serviceBatch
                = Service.GetManagedBatch(projectId, batchId);

            if (serviceBatch == null)
            {
                return;
            }

            var remoteBatch
                = Server.GetManagedBatch(projectId, batchId);

            if (remoteBatch == null)
            {
                return;
            }

            if (remoteBatch.ContentState != ContentState.Service)
            {
                return;
            }

            if (remoteBatch.BatchActivityStatus == serviceBatch.BatchActivityStatus && remoteBatch.Name == serviceBatch.Name && remoteBatch.Size == serviceBatch.Size)
            {
                return;
            }

            Log.TraceInformation(serviceBatch.Name + ": updating server batch, batch discarded by client...");

            if (!Server.TryLockBatch(projectId, remoteBatch))
            {
                Log.TraceInformation(serviceBatch.Name + ": unable to lock server batch...");
                return;
            }

            remoteBatch.HistoryLog = serviceBatch.HistoryLog;

            Server.UpdateManagedBatch(remoteBatch, serviceBatch.CurrentActivityStatus, ProjectManager.CurrentUser.Id, "Status", false);

            Server.TryUnlockBatch(projectId, remoteBatch, true);

            Log.TraceInformation(serviceBatch.Name + ": server batch updated.");
        }

        /// <summary>
        /// For a server record in ContentState.Server whose status, name or size differ, locks the
        /// local batch, takes the server's history, sets the local state to ContentState.Service,
        /// stores it and unlocks.
        /// </summary>
        private void UpdateServiceBatchClientDiscarded(Guid projectId, Guid batchId)
        {
            var serviceBatch
                = Service.GetManagedBatch(projectId, batchId);

            if (serviceBatch == null)
            {
                return;
            }

            var remoteBatch
                = Server.GetManagedBatch(projectId, batchId);

            if (remoteBatch == null)
            {
                return;
            }

            if (remoteBatch.ContentState != ContentState.Server)
            {
                return;
            }

            if (remoteBatch.BatchActivityStatus == serviceBatch.BatchActivityStatus && remoteBatch.Name == serviceBatch.Name && remoteBatch.Size == serviceBatch.Size)
            {
                return;
            }

            if (!Service.TryLockBatch(projectId, serviceBatch))
            {
                Log.TraceInformation(serviceBatch.Name + ": unable to lock service batch...");
                return;
            }

            serviceBatch.HistoryLog = remoteBatch.HistoryLog;
            serviceBatch.ContentState = ContentState.Service;

            Service.UpdateManagedBatch(serviceBatch);

            Service.TryUnlockBatch(projectId, serviceBatch, true);

            Log.TraceInformation(serviceBatch.Name + ": server batch updated.");
        }

        /// <summary>
        /// Creates a local copy of a server batch. The server batch is locked first, then a local
        /// batch with the same name and id is created in ContentState.Service with the server's
        /// history, size and image count, and stored with the server's CurrentActivityStatus and
        /// "Available". A failed server lock returns before anything is created.
        /// </summary>
        private void RequestBatch(ManagedProject project, Guid batchId)
        {
            var remoteBatch
                = Server.GetManagedBatch(project.Id, batchId);

            if (remoteBatch == null)
            {
                return;
            }

            remoteBatch.SetProjectRef(project);

            Log.TraceInformation(remoteBatch.Name + ": requesting...");

            if (!Server.TryLockBatch(project.Id, remoteBatch))
            {
                return;
            }

            Log.TraceInformation(remoteBatch.Name + ": requesting - size " + remoteBatch.Size + " Bytes - " + remoteBatch.ImageCount + " images");

            var serviceBatch
                = Service.CreateManagedBatchSync(remoteBatch.Name, project.Id, remoteBatch.Id);

            serviceBatch.ContentState = ContentState.Service;
            serviceBatch.HistoryLog = remoteBatch.HistoryLog;
            serviceBatch.Size = remoteBatch.Size;
            serviceBatch.ImageCount = remoteBatch.ImageCount;

            Service.UpdateManagedBatch(serviceBatch, remoteBatch.CurrentActivityStatus, ProjectManager.CurrentUser.Id, "Available", false);
            Service.TryUnlockBatch(project.Id, serviceBatch, true);
            Server.TryUnlockBatch(project.Id, remoteBatch, true);

            Log.TraceInformation(remoteBatch.Name + ": requested.");
        }

        /// <summary>
        /// Uploads a local batch whose server record is in ContentState.Service. Locks are taken
        /// local first, then server; if the server lock fails, the local lock is released so
        /// neither stays held.
        /// </summary>
        private void UploadBatch(Guid projectId, Guid batchId)
        {
            var serviceBatch
                = Service.GetManagedBatch(projectId, batchId);

            if (serviceBatch == null)
            {
                return;
            }

            var remoteBatch
                = Server.GetManagedBatch(projectId, batchId);

            if (remoteBatch == null)
            {
                return;
            }

            if (remoteBatch.ContentState != ContentState.Service)
            {
                return;
            }

            if (!Service.TryLockBatch(projectId, serviceBatch))
            {
                return;
            }

            if (!Server.TryLockBatch(projectId, remoteBatch))
            {
                Service.TryUnlockBatch(projectId, serviceBatch, true);
                return;
            }

            _backgroundActivityCounter.Init(SystemVariables.ActivitySemaphore);
            _backgroundActivityCounter.SetOn();

            Log.TraceInformation(serviceBatch.Name + ": uploading...");

            // After a failed upload the server batch is deleted, and only if that deletion fails
            // is the server lock released instead. The local batch is marked Error, saved and
            // unlocked, and the counter is switched off before returning.
            if (!UploadSync(projectId, serviceBatch))
            {
                Log.TraceInformation(serviceBatch.Name + ": unable to upload batch.");

                if (!Delete(Server, serviceBatch.Id))
                {
                    Server.TryUnlockBatch(projectId, remoteBatch, true);
                }

                serviceBatch.ContentState = ContentState.Error;

                Service.SaveManagedBatchState(serviceBatch);
                Service.TryUnlockBatch(projectId, serviceBatch, true);

                _backgroundActivityCounter.SetOff();
                return;
            }

            // After a successful upload, if status, name, size or image count differ, the server
            // record gets all of them plus history through UpdateManagedBatch; otherwise only its
            // state is saved. Either way the server ends in ContentState.Server.
            if (remoteBatch.BatchActivityStatus != serviceBatch.BatchActivityStatus || remoteBatch.Name != serviceBatch.Name || remoteBatch.Size != serviceBatch.Size || remoteBatch.ImageCount != serviceBatch.ImageCount)
            {
                remoteBatch.ContentState = ContentState.Server;
                remoteBatch.HistoryLog = serviceBatch.HistoryLog;
                remoteBatch.Name = serviceBatch.Name;
                remoteBatch.Size = serviceBatch.Size;
                remoteBatch.ImageCount = serviceBatch.ImageCount;

                Log.TraceInformation(serviceBatch.Name + ": size " + remoteBatch.Size + " Bytes - " + remoteBatch.ImageCount + " images");

                Server.UpdateManagedBatch(remoteBatch, serviceBatch.CurrentActivityStatus, ProjectManager.CurrentUser.Id, "Status", false);
            }
            else
            {
                remoteBatch.ContentState = ContentState.Server;
                Server.SaveManagedBatchState(remoteBatch);
            }

            // The uploaded local batch is then deleted; on success there is no local lock left to
            // release, and on failure the batch is marked Error and unlocked.
            if (!Delete(Service, serviceBatch.Id))
            {
                Log.TraceInformation(serviceBatch.Name + ": unable to delete service batch.");

                serviceBatch.ContentState = ContentState.Error;
                Service.SaveManagedBatchState(serviceBatch);
                Service.TryUnlockBatch(projectId, serviceBatch, true);
            }

            Server.TryUnlockBatch(projectId, remoteBatch, true);

            Log.TraceInformation(serviceBatch.Name + ": uploaded.");

            _backgroundActivityCounter.SetOff();
        }

        /// <summary>
        /// Downloads a server batch's content into the local batch. The counter goes on before any
        /// lookup, so each early return switches it off. Once both locks are held, the finally
        /// block releases both locks and the counter on every path, exceptions included.
        /// </summary>
        private void DownloadBatch(Guid projectId, Guid batchId)
        {
            _backgroundActivityCounter.Init(SystemVariables.ActivitySemaphore);
            _backgroundActivityCounter.SetOn();

            var serviceBatch
                = Service.GetManagedBatch(projectId, batchId);

            if (serviceBatch == null)
            {
                _backgroundActivityCounter.SetOff();
                return;
            }

            Log.TraceInformation(serviceBatch.Name + ": downloading...");

            if (!Service.TryLockBatch(projectId, serviceBatch))
            {
                _backgroundActivityCounter.SetOff();
                return;
            }

            // The server lock is requested with the local batch object, which has the same id. On
            // failure the local batch is marked Error and unlocked.
            if (!Server.TryLockBatch(projectId, serviceBatch))
            {
                Log.TraceInformation(serviceBatch.Name + ": unable to unlock server batch...");

                serviceBatch.ContentState = ContentState.Error;
                Service.SaveManagedBatchState(serviceBatch);
                Service.TryUnlockBatch(projectId, serviceBatch, true);

                _backgroundActivityCounter.SetOff();
                return;
            }

            Log.TraceInformation(serviceBatch.Name + ": downloading - batch successfully locked...");

            try
            {
                var remoteBatch = Service.GetManagedBatch(projectId, serviceBatch.Id);

                if (remoteBatch == null)
                {
                    return;
                }

                // The server's current state is loaded into the local object; anything but
                // ContentState.Server resets the local state to ContentState.Service and skips the
                // transfer.
                serviceBatch.ContentState = Server.LoadManagedBatchState(serviceBatch);

                if (serviceBatch.ContentState != ContentState.Server)
                {
                    Log.TraceInformation(serviceBatch.Name + ": already downloaded by someone else.");
                    serviceBatch.ContentState = ContentState.Service;
                    Service.SaveManagedBatchState(serviceBatch);
                    return;
                }

                // A failed transfer marks the local batch Error; the finally block still unlocks
                // both sides.
                if (!DownloadSync(projectId, serviceBatch))
                {
                    Log.TraceInformation(serviceBatch.Name + ": unable to download server batch...");
                    serviceBatch.ContentState = ContentState.Error;
                    Service.SaveManagedBatchState(serviceBatch);
                    return;
                }

                // A local state of Synced after the download leaves all states as they are.
                // Otherwise the states are swapped: local becomes ContentState.Server and the
                // freshly read server record becomes ContentState.Service.
                if (Service.LoadManagedBatchState(serviceBatch) == ContentState.Synced)
                {
                    return;
                }

                serviceBatch.ContentState = ContentState.Server;
                Service.SaveManagedBatchState(serviceBatch);
                remoteBatch = Server.GetManagedBatch(projectId, serviceBatch.Id);

                if (remoteBatch == null)
                {
                    return;
                }

                remoteBatch.ContentState = ContentState.Service;

                Server.SaveManagedBatchState(remoteBatch);

                Log.TraceInformation(serviceBatch.Name + ": downloaded.");
            }
            finally
            {
                Server.TryUnlockBatch(projectId, serviceBatch, true);
                Service.TryUnlockBatch(projectId, serviceBatch, true);
                _backgroundActivityCounter.SetOff();
            }
        }

        /// <summary>
        /// Deletes a batch on both sides. If the local batch can't be locked, it is only marked
        /// Deleted, once, so the request stays recorded; a batch already marked Deleted is left
        /// alone.
        /// </summary>
        private void DeleteBatch(Guid projectId, Guid batchId)
        {
            var serviceBatch
                = Service.GetManagedBatch(projectId, batchId);

            if (serviceBatch == null)
            {
                return;
            }

            if (!Service.TryLockBatch(projectId, serviceBatch))
            {
                if (serviceBatch.ContentState == ContentState.Deleted)
                {
                    return;
                }

                Log.TraceInformation(serviceBatch.Name + ": asking for deletion...");

                serviceBatch.ContentState = ContentState.Deleted;

                Service.SaveManagedBatchState(serviceBatch);

                return;
            }

            Log.TraceInformation(serviceBatch.Name + ": deleting...");

            // The server lock uses the local batch object, and failure releases the local lock.
            // Local deletion runs first, so a failed local delete leaves both batches in place and
            // unlocked.
            if (!Server.TryLockBatch(projectId, serviceBatch))
            {
                Log.TraceInformation(serviceBatch.Name + ": unable to unlock server batch...");
                Service.TryUnlockBatch(projectId, serviceBatch, true);
                return;
            }

            if (!Delete(Service, serviceBatch.Id))
            {
                Log.TraceInformation(serviceBatch.Name + ": unable to delete service batch...");
                Service.TryUnlockBatch(projectId, serviceBatch, true);
                Server.TryUnlockBatch(projectId, serviceBatch, true);
                return;
            }

            // A failed server delete only releases the server lock; the local batch is already
            // gone, and "deleted" is still logged.
            if (!Delete(Server, serviceBatch.Id))
            {
                Log.TraceInformation(serviceBatch.Name + ": unable to delete server batch...");
                Server.TryUnlockBatch(projectId, serviceBatch, true);
            }

            Log.TraceInformation(serviceBatch.Name + ": deleted.");
        }

        /// <summary>
        /// Deletes only the local batch after locking it. A batch that can't be locked is skipped,
        /// and a failed delete releases the lock.
        /// </summary>
        private void DeleteServiceBatch(Guid projectId, Guid batchId)
        {
            var serviceBatch
                = Service.GetManagedBatch(projectId, batchId);

            if (serviceBatch == null)
            {
                return;
            }

            if (!Service.TryLockBatch(projectId, serviceBatch))
            {
                return;
            }

            Log.TraceInformation(serviceBatch.Name + ": deleting service batch...");

            if (!Delete(Service, serviceBatch.Id))
            {
                Log.TraceInformation(serviceBatch.Name + ": unable to delete service batch.");
                Service.TryUnlockBatch(projectId, serviceBatch, true);
                return;
            }

            Log.TraceInformation(serviceBatch.Name + ": deleted service batch.");
        }

        /// <summary>
        /// Overwrites the local ContentState without locking or consulting the server;
        /// UpdateBatches uses it to mark batches Deleted or Error.
        /// </summary>
        private void SetStateServiceBatch(Guid projectId, Guid batchId, ContentState state)
        {
            var batchService
                = Service.GetManagedBatch(projectId, batchId);

            if (batchService == null)
            {
                return;
            }

            Log.TraceInformation(batchService.Name + ": set service batch to " + state + "...");

            batchService.ContentState = state;

            Service.SaveManagedBatchState(batchService);

            Log.TraceInformation(batchService.Name + ": service batch set to " + state + ".");
        }

        /// <summary>
        /// Same timing and kB/s arithmetic as UploadSync around Server.DownloadBatchSync, with
        /// speed left at -1 for zero elapsed time. Exceptions are logged by message only and return
        /// false.
        /// </summary>
        private bool DownloadSync(Guid projectId, ManagedBatch batch)
        {
            var error = false;

            try
            {
                var before = DateTime.Now;
                var bytesDown
                    = Server.DownloadBatchSync(projectId, batch.Id);

                var elapsed = (DateTime.Now - before).TotalSeconds;
                var speed = -1.0;
                if (elapsed > 0)
                {
                    speed = bytesDown / (1024.0 * elapsed);
                }

                Log.TraceInformation(string.Format("{0} ({1} images): download - speed {2:0.00} kB/s - trans {3} kB - time {4:0.00} s - batch {5} kB - delta {6} B", batch.Name, batch.ImageCount, speed, bytesDown / 1024, elapsed, batch.Size / 1024, bytesDown - batch.Size));
            }
            catch (Exception ex)
            {
                error = true;

                Log.TraceInformation(batch.Name + ": download - " + ex.Message);
            }

            return !error;
        }

        /// <summary>
        /// Used for both sides. It runs the delete task synchronously and turns any exception into
        /// false, so callers choose between unlocking and marking Error.
        /// </summary>
        private static bool Delete(IManagedProjectService service, Guid batchId)
        {
            var error = false;

            try
            {
                service.DeleteManagedBatch(batchId).RunSynchronously();
            }
            catch (Exception)
            {
                error = true;
            }

            return !error;
        }

        /// <summary>
        /// A Working batch qualifies when its activity is neither authorized nor open to the client
        /// user. Otherwise the batch must be Finished, not a validation in a project with Invoice
        /// set, not an exportation, and have a nonzero Count. Example: a Finished validation batch
        /// in an invoiced project gives false, so UpdateBatches calls UpdateServerBatch instead of
        /// UploadBatch.
        /// </summary>
        private bool CanUploadBatch(ManagedProject project, SyncBatchSnapshot synSnapshot)
        {
            if (synSnapshot.Status == ActivityStatus.Working && synSnapshot.Activity.IsAuthorized == false && !synSnapshot.Activity.IsUserDisconnectedOrAuthorizedFor(Client))
            {
                return true;
            }

            if (synSnapshot.Status != ActivityStatus.Finished)
            {
                return false;
            }

            if (synSnapshot.Activity.IsValidation && project.Invoice)
            {
                return false;
            }

            if (synSnapshot.Activity.IsExportation)
            {
                return false;
            }

            return synSnapshot.Count != 0;
        }

        /// <summary>
        /// Finished batches give false. Idle batches qualify when the activity is open to
        /// User.ServerUser; any other status needs an authorized activity or one open to the client
        /// user.
        /// </summary>
        private bool CanRequestBatch(SyncBatchSnapshot syncSnapshot)
        {
            if (syncSnapshot.Status == ActivityStatus.Finished)
            {
                return false;
            }

            if (syncSnapshot.Status == ActivityStatus.Idle)
            {
                return syncSnapshot.Activity.IsUserDisconnectedOrAuthorizedFor(User.ServerUser);
            }

            return syncSnapshot.Activity.IsAuthorized || syncSnapshot.Activity.IsUserDisconnectedOrAuthorizedFor(Client);
        }

        /// <summary>
        /// Pairs the project's snapshots and runs passes of rules in a fixed order. Each rule asks
        /// GetOne for one matching snapshot and handles at most that one per pass, so earlier rules
        /// act first within a pass.
        /// </summary>
        private void UpdateBatches(ManagedProject project)
        {
            var result = new SyncBatchSnapshotList(project, Service.GetBatchSnapshots(project.Id), Server.GetBatchSnapshots(project.Id));

            var remainingBatches = result.Count;
            SyncBatchSnapshot op;

            if (remainingBatches == 0)
            {
                return;
            }

            // Passes repeat while result.Count differs from its starting value, for at most 10
            // passes: currentRetry counts down from 10 and reaches 0, below minRetry, after the
            // tenth pass. A pass that leaves Count unchanged ends the loop.
            const int maxRetry = 10;

            const int minRetry = 1;
            var currentRetry = maxRetry;

            do
            {
                // client operations
                op = result.GetOne(t => t.ServerComplete && CanRequestBatch(t), true);
                if (op != null)
                {
                    RequestBatch(project, op.Id);
                }

                // Local-complete batches get a server counterpart unless their activity is an
                // exportation that has Finished.
                op = result.GetOne(t => t.ServiceComplete && !(t.Activity.IsExportation && t.Status == ActivityStatus.Finished), true);
                if (op != null)
                {
                    CreateServerBatch(project.Id, op.Id);
                }

                op = result.GetOne(t => t.ServiceNotComplete, true);
                if (op != null)
                {
                    DeleteServiceBatch(project.Id, op.Id);
                }

                op = result.GetOne(t => t.ServerAnyServiceCanceled, true);
                if (op != null)
                {
                    UpdateBatchClientCanceled(project.Id, op.Id);
                }

                op = result.GetOne(t => t.ServerDeletedServiceComplete, true);
                if (op != null)
                {
                    DeleteBatch(project.Id, op.Id);
                }

                op = result.GetOne(t => t.ServerDeletedServiceNotComplete, true);
                if (op != null)
                {
                    DeleteServiceBatch(project.Id, op.Id);
                }

                op = result.GetOne(t => t.ServerCompleteServiceRequested, true);
                if (op != null)
                {
                    DownloadBatch(project.Id, op.Id);
                }

                op = result.GetOne(t => t.ServerEmptyServiceCompleteDiscarded, true);
                if (op != null)
                {
                    UpdateServerBatchClientDiscarded(project.Id, op.Id);
                }

                op = result.GetOne(t => t.ServerCompleteServiceCompleteDiscarded, true);

                if (op != null)
                {
                    UpdateServiceBatchClientDiscarded(project.Id, op.Id);
                }

                op = result.GetOne(t => t.ServerCompleteServiceComplete, true);
                if (op != null)
                {
                    // Complete on both sides: the local batch is only marked Deleted here, not
                    // removed.
                    SetStateServiceBatch(project.Id, op.Id, ContentState.Deleted);
                }

                // ServerCompleteServiceEmpty snapshots are split by CanRequestBatch: requestable
                // ones get their local metadata updated, the rest lose the local batch in the next
                // rule.
                op = result.GetOne(t => t.ServerCompleteServiceEmpty && CanRequestBatch(t), true);
                if (op != null)
                {
                    UpdateServiceBatch(project.Id, op.Id);
                }

                op = result.GetOne(t => t.ServerCompleteServiceEmpty && !CanRequestBatch(t), true);
                if (op != null)
                {
                    DeleteServiceBatch(project.Id, op.Id);
                }

                op = result.GetOne(t => t.ServerCompleteServiceDeleted, true);
                if (op != null)
                {
                    DeleteServiceBatch(project.Id, op.Id);
                }

                op = result.GetOne(t => t.ServerEmptyServiceRequested, true);
                if (op != null)
                {
                    SetStateServiceBatch(project.Id, op.Id, ContentState.Error);
                }

                op = result.GetOne(t => t.ServerEmptyServiceEmpty, true);
                if (op != null)
                {
                    DeleteServiceBatch(project.Id, op.Id);
                }

                // ServerEmptyServiceComplete snapshots are split by CanUploadBatch: uploadable
                // ones go to UploadBatch, the rest only have their server metadata updated.
                op = result.GetOne(t => t.ServerEmptyServiceComplete && !CanUploadBatch(project, t), true);
                if (op != null)
                {
                    UpdateServerBatch(project.Id, op.Id);
                }

                op = result.GetOne(t => t.ServerEmptyServiceComplete && CanUploadBatch(project, t), true);
                if (op != null)
                {
                    UploadBatch(project.Id, op.Id);
                }

                op = result.GetOne(t => t.ServerEmptyServiceDeleted, true);
                if (op != null)
                {
                    DeleteBatch(project.Id, op.Id);
                }

                currentRetry -= 1;
            }
            while ((currentRetry >= minRetry) && (result.Count != remainingBatches));
        }
    }
}
