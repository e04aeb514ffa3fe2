/*
 * Keeps one process-wide record of which managed or shared project is open, and routes project,
 * batch, lock and delete operations to a local service and an optional remote one. The static
 * constructor fills Services with the local service at index 0 and, when the settings ask for a
 * remote server that answers, a remote service at index 1. The Open, Lock and Close methods get
 * the local service through FindService or LocalService and lock or unlock the project there. They
 * store the project in ManagedProject, which keeps HasManagedProject in step, and set ProjectOpen
 * alongside. The Load methods reuse a local project file when its modification date matches the
 * server's, and the Export and Share methods retry a project lock for five seconds before pushing
 * the project synchronously.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IPSxCore;
using RenvaVel;
using WPFLocalizeExtension.Engine;

namespace CyvaTixApi
{
    public class ManagedProjectServiceFacade
    {
        /// <summary>
        /// Callback that UpdateManagedProjectBatch invokes with false once the batch has been
        /// created and, when needed, completed.
        /// </summary>
        public delegate void SetIsCreatingFct(bool value);

        public static ReposType ReposType = ReposType.Client;
        public static bool AllowGuest = true;
        public static bool AllowAutoLogon = false;

        /// <summary>
        /// Ordered list of services. SetLocalService inserts the local service at index 0, and
        /// SetRemoteService adds or replaces the remote one at index 1. The update methods and
        /// GetAllProjects walk this list and skip services that are not Available.
        /// </summary>
        private static readonly ObservableCollectionEx<IManagedProjectService> Services;

        /// <summary>
        /// Set true by successful opens, by the End...Load methods and by SetManagedProject with a
        /// non-null project; the close methods reset it when the service is available.
        /// </summary>
        public static bool ProjectOpen { get; set; }  
        /// <summary>
        /// Set true when the configured remote server is missing or reports itself unavailable, in
        /// SetRemoteService and in CheckRemoteServiceAvailability; nothing in this class sets it
        /// back to false.
        /// </summary>
        public static bool Offline = false;
        
        #region Updates
        
        /// <summary>
        /// Refreshes the current project object from the local service, but only when a non-shared
        /// project is current and the service is available; otherwise the current reference is left
        /// as is.
        /// </summary>
        public static void UpdateCurrentManagedProject(bool reload)
        {
            if (ManagedProject == null || ManagedProject.IsShared)
                return;

            if (LocalService == null || !LocalService.Available)
                return;

            // The reference is replaced through the setter, which recomputes HasManagedProject, so
            // if the service returned null no project would be current afterwards.
            ManagedProject = LocalService.GetManagedProject(ManagedProject.Id, reload);
        }

        /// <summary>
        /// Shared counterpart of UpdateCurrentManagedProject: it acts only when the current project
        /// is shared.
        /// </summary>
        public static void UpdateCurrentSharedProject(bool reload)
        {
            if (ManagedProject == null || !ManagedProject.IsShared)
                return;

            if (LocalService == null || !LocalService.Available)
                return;

            ManagedProject = LocalService.GetSharedProject(ManagedProject.Id, reload);
        }

        /// <summary>
        /// Sets the current project without locking it or contacting a service; ProjectOpen simply
        /// mirrors whether project is null.
        /// </summary>
        public static void SetManagedProject(ManagedProject project)
        {
            ManagedProject = project;
            ProjectOpen = project != null;
        }
        
        #endregion

        #region Services
        
        /// <summary>
        /// Returns the local service when it exists and is available. In both failure cases it
        /// shows a localized error box and returns null, so callers only need a null check. The
        /// project name is appended to the unavailable message.
        /// </summary>
        private static ManagedProjectLocalService FindService(string projectName)
        {
            if (LocalService == null)
            {
                CMessageBox.Show(Babl.GetString("NoProjectError"),
                    Babl.GetString("Error"), eMessageBoxButton.OK, eMessageBoxImage.Error);
                return null;
            }

            if (LocalService.Available)
                return LocalService;

            CMessageBox.Show(Babl.GetString("ServiceUnavailableManagedProjectError") + projectName,
                Babl.GetString("Error"), eMessageBoxButton.OK, eMessageBoxImage.Error);
            return null;
        }

        /// <summary>
        /// Fetches the project without reloading and asks for an exclusive lock (true). A refused
        /// lock shows an error naming the project and returns false. The project is not made
        /// current.
        /// </summary>
        public static bool LockManagedProject(Guid projectId, string projectName)
        {
            var currentService = FindService(projectName);
            if (currentService == null)
                return false;

            var project = currentService.GetManagedProject(projectId, false);
            if (currentService.TryLockManagedProject(project, true))
                return true;
            
            CMessageBox.Show(string.Format(Babl.GetString("ManagedProjectLockedError"), projectName),
                Babl.GetString("Error"), eMessageBoxButton.OK, eMessageBoxImage.Error);
            return false;
        }

        /// <summary>
        /// Same as LockManagedProject, but through the shared-project fetch and lock calls.
        /// </summary>
        public static bool LockSharedProject(Guid sharedProjectId, string projectName)
        {
            var currentService = FindService(projectName);
            if (currentService == null)
                return false;

            var project = currentService.GetSharedProject(sharedProjectId, false);
            if (currentService.TryLockSharedProject(project, true))
                return true;

            CMessageBox.Show(string.Format(Babl.GetString("SharedProjectLockedError"), projectName),
                Babl.GetString("Error"), eMessageBoxButton.OK, eMessageBoxImage.Error);
            return false;
        }
        
        /// <summary>
        /// Any open project is closed first, so a failed open leaves no project current. The
        /// project is fetched with reload and then locked, with lockProject as the exclusive flag.
        /// Only after the lock succeeds does it become ManagedProject and ProjectOpen turn true.
        /// </summary>
        public static bool OpenManagedProject(Guid projectId, string projectName, bool lockProject = false)
        {
            if (ProjectOpen && ManagedProject != null)
                CloseManagedProject();

            var currentService = FindService(projectName);
            if (currentService == null)
                return false;

            var project = currentService.GetManagedProject(projectId, true);
            if (!currentService.TryLockManagedProject(project, lockProject))
            {
                CMessageBox.Show(string.Format(Babl.GetString("ManagedProjectLockedError"), projectName),
                    Babl.GetString("Error"), eMessageBoxButton.OK, eMessageBoxImage.Error);
                return false;
            }
   
            ManagedProject = project;
            ProjectOpen = true;
            return true;
        }

        /// <summary>
        /// Like OpenManagedProject, but the new project is loaded and locked through the
        /// shared-project calls.
        /// </summary>
        public static bool OpenSharedProject(Guid projectId, string projectName, bool lockProject = false)
        {
            // The current project is closed through the path matching whether it is managed or
            // shared.
            if (ProjectOpen && ManagedProject != null)
            {
                if (ManagedProject.IsShared)
                    CloseSharedProject();
                else
                    CloseManagedProject();
            }

            var currentService = FindService(projectName);
            if (currentService == null)
                return false;

            var project = currentService.GetSharedProject(projectId, true);
            if (!currentService.TryLockSharedProject(project, lockProject))
            {
                CMessageBox.Show(string.Format(Babl.GetString("ManagedProjectLockedError"), projectName),
                    Babl.GetString("Error"), eMessageBoxButton.OK, eMessageBoxImage.Error);
                return false;
            }

            ManagedProject = project;
            ProjectOpen = true;
            return true;
        }

        /// <summary>
        /// Releases the non-forced lock on the current project and clears it. With no local service
        /// the reference is just dropped. With an unavailable service the method throws, leaving
        /// ManagedProject and ProjectOpen unchanged.
        /// </summary>
        public static void CloseManagedProject()
        {
            if (ManagedProject == null)
                return;
            
            var currentService = LocalService;
            if (currentService == null)
            {
                ManagedProject = null;
                return;
            }

            if (currentService.Available)
            {
                currentService.TryUnlockManagedProject(ManagedProject, false);
                ManagedProject = null;
                ProjectOpen = false;
                return;
            }

            // The message joins the unavailable-service text, the project id and the open-error
            // text with no separators.
            throw new Exception(string.Format("{0}{1}{2}",
                Babl.GetString("ServiceUnavailableManagedProjectError"),
                ManagedProject.Id,
                Babl.GetString("ManagedProjectOpenError")));
        }

        /// <summary>
        /// Shared counterpart of CloseManagedProject, with the same three outcomes.
        /// </summary>
        public static void CloseSharedProject()
        {
            if (ManagedProject == null)
                return;
            
            var currentService = LocalService;
            if (currentService == null)
            {
                ManagedProject = null;
                return;
            }

            if (currentService.Available)
            {
                currentService.TryUnlockSharedProject(ManagedProject, false);
                ManagedProject = null;
                ProjectOpen = false;
                return;
            }

            throw new Exception(string.Format("{0}{1}{2}",
                Babl.GetString("ServiceUnavailableManagedProjectError"),
                ManagedProject.Id,
                Babl.GetString("ManagedProjectOpenError")));
        }
        
        #endregion
        
        #region Service

        /// <summary>
        /// Runs once before the class is first used, and the local service is always registered.
        /// When remote use is configured but CheckRemoteServiceAvailability fails (which also sets
        /// Offline), setup stops with the local service only. Otherwise the remote service is
        /// attempted only when the data is not shared or a remote user is already connected.
        /// </summary>
        static ManagedProjectServiceFacade()
        {
            Services = new ObservableCollectionEx<IManagedProjectService>();

            if (ManagedProjectServiceSettings.Settings.UseRemoteServer && !CheckRemoteServiceAvailability())
            {
                SetLocalService(true);
                return;
            }

            SetLocalService(true);
            if (ManagedProjectServiceSettings.Settings.UseRemoteServer)
            {
                if (!SystemVariables.IsSharedData || ManagedProjectServiceSettings.Settings.RemoteUserConnected)
                    SetRemoteService(true);
            }
        }

        /// <summary>
        /// Created by SetLocalService(true), which the static constructor calls. Disabling removes
        /// it from Services but keeps the instance here, and most facade calls use it directly.
        /// </summary>
        public static ManagedProjectLocalService LocalService { get; private set; }

        /// <summary>
        /// Enabling creates the service once and puts it at index 0 if it is absent. Disabling
        /// removes it from Services but keeps the instance in LocalService. Repeating either call
        /// has no further effect.
        /// </summary>
        public static void SetLocalService(bool enable)
        {
            if (enable)
            {
                if (LocalService == null)
                    LocalService = new ManagedProjectLocalService();
                if (!Services.Contains(LocalService))
                    Services.Insert(0, LocalService);
            }
            else if ((LocalService != null) && Services.Contains(LocalService))
                Services.Remove(LocalService);
        }

        /// <summary>
        /// Set only after a remote connection has opened, logged in and initialised; cleared when
        /// the remote service is disabled or when a later attempt fails.
        /// </summary>
        public static ManagedProjectRemoteService RemoteService { get; private set; }

        /// <summary>
        /// Connects to the configured remote server in steps, each gated on available: check the
        /// server, create the service, Open, load the remote user and Login when one exists, then
        /// Init. A missing or unreachable server sets Offline and returns at once. Any exception is
        /// traced and treated as a failure. With enable false, the registered remote service is
        /// logged out, removed and cleared.
        /// </summary>
        public static void SetRemoteService(bool enable) {
            // Passed unchanged to Close below.
            var isclosed = false;

            ManagedProjectServiceSettings config = ManagedProjectServiceSettings.Settings;
            bool available = true;
            bool opened = false;
            
            try {
                if ( enable ) {
                    
                    ManagedProjectRemoteService remoteService = null;
                    
                    ManagedProjectServer current = config.CurrentServer;
                    available = current != null;
                    if (available) {
                        current.Init();
                        current.CheckAvailability();
                        available = current.Available;
                    }
                    if (!available)
                    {
                        Offline = true;
                        return;
                    }

                    // On essaie de se connecter au serveur distant
                    if (available)
                        remoteService = new ProjectManagerRemoteService(current, config.UseSsl);

                    if (available)
                        available = remoteService.Open();

                    if (available)
                    {
                        // Marks that Open succeeded, so the cleanup after the try knows to call
                        // Close.
                        opened = true;
                        ProjectManagerService.CurrentConfiguration.AccessControl.LoadRemoteUser(false);
                        // With no remote user configured, the login is skipped and available stays
                        // true.
                        if ((ProjectManagerService.CurrentConfiguration.RemoteUser != null))
                            available = remoteService.Login(ProjectManagerService.CurrentConfiguration.RemoteUser) != null;
                    }

                    // On vérifie le serveurr distant
                    if (available)
                        available = remoteService.Init();

                    if ( available ) {
                        RemoteService = remoteService;
                        // Example: when Services holds only the local service (Count 1), the
                        // remote service is appended at index 1; when Count is 2, the entry at
                        // index 1 is replaced. This keeps at most one remote entry after the local
                        // one.
                        if ((Services.Count < 2) && !Services.Contains(remoteService))
                            Services.Add(remoteService);
                        else
                            Services[1] = remoteService;
                    }
                }
                else {
                    if (RemoteService != null && Services.Contains(RemoteService))
                    {
                        RemoteService.Logout();
                        Services.Remove(RemoteService);
                    }
                    RemoteService = null;
                }
            }
            catch ( Exception ex ) {
                // Exceptions from any step, including Open, Login and Init, end up here and count
                // as a failed attempt.
                IPSxCore.Log.TraceInformation("CheckRemoteService raises an exception: {0}", ex.Message);
                available = false;
            }

            // Cleanup runs only on failure and only while RemoteService is still set; the Offline
            // early return inside the try skips it.
            if (available || (RemoteService == null))
                return;
            
            if (opened)
                RemoteService.Close(isclosed);
            if (Services.Contains(RemoteService))
                Services.Remove(RemoteService);
            RemoteService = null;
        }
        
        /// <summary>
        /// Probes the remote server without registering anything. It follows the same steps as
        /// SetRemoteService, but a configured remote user is required (null counts as failure), and
        /// the user is logged out after a successful login. Returns true only if every step
        /// succeeded; exceptions are traced and give false.
        /// </summary>
        public static bool CheckRemoteService() {

            var config = ManagedProjectServiceSettings.Settings;
            
            ManagedProjectRemoteService remoteService = null;
            
            ManagedProjectServer currentRemote = config.CurrentServer;
            var ret = currentRemote != null;
            try {
                if (ret) {
                    currentRemote.Init();
                    currentRemote.CheckAvailability();
                    ret = currentRemote.Available;
                }

                if (ret)
                    remoteService = new ProjectManagerRemoteService(currentRemote, config.UseSsl);

                if (ret)
                    ret = remoteService.Open();
                
                if (ret)
                    ret = (ProjectManagerService.CurrentConfiguration.RemoteUser != null) &&
                          (remoteService.Login(ProjectManagerService.CurrentConfiguration.RemoteUser) != null);

                if (ret)
                    remoteService.Logout();
            }
            catch (Exception ex) {
                IPSxCore.Log.TraceException(ex, "CheckRemoteService");
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Checks only that a current server is configured and reports Available after Init and
        /// CheckAvailability; no service is created. A false result sets Offline, but an exception
        /// does not.
        /// </summary>
        public static bool CheckRemoteServiceAvailability() {

            var currentRemote = ManagedProjectServiceSettings.Settings.CurrentServer;
            var ret = currentRemote != null;
            try {
                if (ret) {
                    currentRemote.Init();
                    currentRemote.CheckAvailability();
                    ret = currentRemote.Available;
                }
                
                if (!ret)
                    Offline = true;
            }
            catch (Exception ex) {
                IPSxCore.Log.TraceException(ex, "CheckRemoteServiceAvailability");
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Always the local service, whether or not a remote service is registered.
        /// </summary>
        public static IManagedProjectService CurrentService => 
            LocalService;

        /// <summary>
        /// Taken from LocalService, which the static constructor always creates.
        /// </summary>
        public static ProjectManagerService ProjectManagerService => 
            LocalService.ProjectManagerService;

        /// <summary>
        /// Backing field for the current project. The setter also updates HasManagedProject, so the
        /// two never disagree.
        /// </summary>
        private static ManagedProject _managedProject;
        public static ManagedProject ManagedProject
        {
            get => (_managedProject);
            private set
            {
                _managedProject = value;
                HasManagedProject = _managedProject != null;
            }
        }

        /// <summary>
        /// Shadow flag for whether a project is current; it is checked against _managedProject on
        /// every read and write.
        /// </summary>
        private static bool _hasManagedProject = false;
        public static bool HasManagedProject
        {
            // Throws the localized invalid-state error if the flag and the field disagree;
            // otherwise returns whether the field is non-null.
            get
            {
                if ((_hasManagedProject && (_managedProject == null)) || (!_hasManagedProject && (_managedProject != null)))
                    throw new Exception(Babl.GetString("InvalidStateError"));
                return (_managedProject != null);
            }
            set
            {
                // Only a value that matches the field's nullness is accepted; for example, setting
                // true while _managedProject is null throws. The ManagedProject setter always
                // passes the matching value.
                if ((value && (_managedProject == null)) || (!value && (_managedProject != null)))
                    throw new Exception(Babl.GetString("InvalidStateError"));
                _hasManagedProject = value;
            }
        }

        /// <summary>
        /// Requires a current project. The local copy is Projects/DisplayName/project.ipsx under
        /// the data directory. It is reused only when its modification date is known (not MinValue)
        /// and equal in UTC to the server's. Example: a local 10:00 UTC and a server 10:00 UTC
        /// reuse the file, while a local 10:05 UTC forces a download even though the file is newer.
        /// </summary>
        public static Task<Project> LoadManagedProject()
        {
            #region Si le projet en local est à jour, on ne le télécharge pas

            bool needsDowload = true;
            Project localProject = null;
            var localProjectFilePath = Path.Combine(SystemVariables.GetDataDir(), "Projects",
                ManagedProject.DisplayName, "project.ipsx");
            if (File.Exists(localProjectFilePath))
            {
                localProject = new Project(null, true) { FilePath = localProjectFilePath };
                var localProjectDateModification = localProject.GetModificationDate();

                if ( localProjectDateModification != DateTime.MinValue )
                    needsDowload = DateTime.Compare(localProjectDateModification.ToUniversalTime(),
                        ManagedProject.ModificationDateTime.ToUniversalTime()) != 0;
            }

            // The task for the reused file is created but not started, so the caller must start or
            // run it. AttachedToParent ties it to an enclosing task when it is started inside one.
            if (!needsDowload)
                return new Task<Project>(() => localProject, TaskCreationOptions.AttachedToParent);

            #endregion

            // Otherwise the download is handed to the local service's LoadProject task.
            return LocalService.LoadProject();
        }

        public static void CancelLoadManagedProject()
        {
            LocalService.CancelTask();
        }
        
        /// <summary>
        /// Called after loading: releases the non-forced lock on the current project and marks it
        /// open.
        /// </summary>
        public static void EndLoadManagedProject()
        {
            LocalService.TryUnlockManagedProject(ManagedProject, false);
            ProjectOpen = true;
        }
        
        /// <summary>
        /// Same decision as LoadManagedProject, but the local copy lives under SharedProjects.
        /// </summary>
        public static Task<Project> LoadSharedProject()
        {
            #region Si le projet en local est à jour, on ne le télécharge pas

            bool needsDowload = true;
            Project localProject = null;
            var localProjectFilePath = Path.Combine(SystemVariables.GetDataDir(), "SharedProjects",
                ManagedProject.DisplayName, "project.ipsx");
            if (File.Exists(localProjectFilePath))
            {
                localProject = new Project(null, true) { FilePath = localProjectFilePath };
                var localProjectDateModification = localProject.GetModificationDate();

                if ( localProjectDateModification != DateTime.MinValue )
                    needsDowload = DateTime.Compare(localProjectDateModification.ToUniversalTime(),
                        ManagedProject.ModificationDateTime.ToUniversalTime()) != 0;
            }

            if (!needsDowload)
                return new Task<Project>(() => localProject, TaskCreationOptions.AttachedToParent);

            #endregion

            return LocalService.LoadProject();
        }

        public static void CancelLoadSharedProject()
        {
            LocalService.CancelTask();
        }

        /// <summary>
        /// Shared counterpart of EndLoadManagedProject.
        /// </summary>
        public static void EndLoadSharedProject()
        {
            LocalService.TryUnlockSharedProject(ManagedProject, false);
            ProjectOpen = true;
        }

        /// <summary>
        /// Requires a current project. With reload at its default of true, the batch is always
        /// fetched from the local service. The batch from a locked snapshot of the project's
        /// Batches is returned only when reload is false and the batch is found there. A missing
        /// local service throws when a fetch is needed.
        /// </summary>
        public static ManagedBatch GetManagedBatch(Guid batchId, bool reload = true)
        {
            if ( ManagedProject == null )
                throw new Exception(Babl.GetString("CurrentManagedProjectError"));

            ManagedBatch managedBatch;
            var lockedBatch = ManagedProject.Batches.LockedToArray().FirstOrDefault(b => b.Id.Equals(batchId));
            
            if (reload || lockedBatch == null)
            {
                var currentService = LocalService;
                if (currentService == null)
                    throw new Exception(Babl.GetString("CurrentServiceError"));
                managedBatch = currentService.GetManagedBatch(ManagedProject.Id, batchId);
            }
            else
                managedBatch = lockedBatch;

            return managedBatch;
        }

        /// <summary>
        /// Forwards only when a project is current; a null local service is skipped.
        /// </summary>
        public static void InitCancel()
        {
            if (ManagedProject != null)
                LocalService?.InitCancel();
        }
        
        public static void CancelBatchCheckout()
        {
            LocalService?.CancelBatchCheckOut();
        }

        public static void CancelBatchDelete()
        {
            LocalService?.CancelDeleteManagedBatch();
        }

        /// <summary>
        /// Returns the service's task, or null when there is no local service.
        /// </summary>
        public static Task BatchDelete(Guid batchId)
        {
            return LocalService?.DeleteManagedBatch(batchId);
        }

        /// <summary>
        /// RunSynchronously runs the task on the calling thread and requires that the task has not
        /// been started.
        /// </summary>
        public static void BatchDeleteSync(Guid batchId)
        {
            BatchDelete(batchId).RunSynchronously();
        }
        
        public static void CancelProjectDelete()
        {
            LocalService?.CancelDeleteManagedProject();
        }

        public static Task ProjectDelete(Guid projectId)
        {
            return LocalService?.DeleteManagedProject(projectId);
        }

        /// <summary>
        /// Same synchronous pattern as BatchDeleteSync.
        /// </summary>
        public static void ProjectDeleteSync(Guid projectId)
        {
            ProjectDelete(projectId).RunSynchronously();
        }

        public static Task SharedProjectDelete(Guid sharedProjectId)
        {
            return LocalService?.DeleteSharedProject(sharedProjectId);
        }

        public static void SharedProjectDeleteSync(Guid sharedProjectId)
        {
            SharedProjectDelete(sharedProjectId).RunSynchronously();
        }

        public static void CancelBatchCheckIn()
        {
            LocalService?.CancelBatchCheckIn();
        }

        /// <summary>
        /// Forwards without checking for a current project, unlike the UpdateManagedBatch overloads
        /// below.
        /// </summary>
        public static void UpdateActivity(ManagedBatch batch, ActivityStatus status, Guid userId, string comment, bool nextActivity)
        {
            LocalService?.UpdateManagedBatch(batch, status, userId, comment, nextActivity);            
        }

        public static bool CanLockBatch(Guid batchId) 
        {
            return LocalService.CanLockBatch(batchId);
        }

        public static bool TryUnlockBatch(ManagedBatch batch, bool force = false) 
        {
            return LocalService.TryUnlockBatch(batch, force);
        }
        
        public static bool TryLockBatch(ManagedBatch batch)
        {
            return LocalService.TryLockBatch(batch);
        }

        public static bool TryUnlockManagedProject(ManagedProject project, bool force = false) 
        {
            return LocalService.TryUnlockManagedProject(project, force);
        }

        public static bool TryLockManagedProject(ManagedProject project, bool exclusive)
        {
            return LocalService.TryLockManagedProject(project, exclusive);
        }
        
        /// <summary>
        /// Without a batch, the batch name, activity name and status are passed as null; with a
        /// batch they come from its current activity. project must be non-null because its Name is
        /// read.
        /// </summary>
        public static void Log(string message, ManagedProject project, ManagedBatch batch)
        {
            var service = LocalService;
            if (service == null)
                return;

            if (batch == null)
                service.Log(message, project.Name, null, null, null);
            else
                service.Log(message, project.Name, batch.Name, batch.CurrentActivityLocalizedName, batch.CurrentActivityStatusDisplayName);
        }

        public static void Log(string message, ManagedProject project)
        {
            LocalService?.Log(message, project.Name, null, null, null);
        }

        /// <summary>
        /// Creates the batch under the current project's id, and returns null when there is no
        /// local service.
        /// </summary>
        public static ManagedBatch CreateManagedBatchSync(string batchName, Guid batchId)
        {
            return LocalService?.CreateManagedBatchSync(batchName, ManagedProject.Id, batchId);
        }

        /// <summary>
        /// Reads a counter for the current project; date receives the service's out value.
        /// </summary>
        public static int ReadCounter(string type, out string date, IndexingType indexingType)
        {
            return LocalService.ReadCounter(ManagedProject, type, out date, indexingType);
        }
        
        /// <summary>
        /// Builds a new, non-shared ManagedProject from project when none is given; otherwise it
        /// refreshes and touches the given one. A non-empty modificationUserId must be a valid Guid
        /// string, or the Guid constructor throws a FormatException. On a server the project is
        /// marked ShareProject.
        /// </summary>
        public static ManagedProject ExportToService(
            Project project, ManagedProject managedProject, string modificationUserId = null)
        {
            IManagedProjectService service = LocalService;

            bool isNew = false;

            if (managedProject == null)
            {
                isNew = true;
                
                managedProject = new ManagedProject(project, false);
                if (!string.IsNullOrEmpty(modificationUserId))
                    managedProject.ModificationUserId = new Guid(modificationUserId);
            }
            else
            {
                managedProject.UpdateFromCProject(project);
                managedProject.Touch(project);
            }

            if (SystemVariables.IsServer)
                managedProject.ShareProject = true;

            // Retries an exclusive lock every 100 ms for up to 5000 ms, about 50 attempts, and
            // then throws the localized lock error if none succeeded.
            var lockProject = false;
            var ts = DateTime.Now;
            while ((DateTime.Now - ts).TotalMilliseconds < 5000)
            {
                if (service.TryLockManagedProject(managedProject, true))
                {
                    lockProject = true;
                    break;
                }
                Thread.Sleep(100);
            }

            if (!lockProject)
                throw new Exception(Babl.GetString("LockProjectError"));

            // The branch follows the project's IsShared flag. Each branch creates the project,
            // finishes creation, uploads it with isNew, refreshes the error state and releases the
            // lock. The tasks are run with RunSynchronously, so they must arrive unstarted.
            if (managedProject.IsShared)
            {
                service.CreateSharedProject(managedProject).RunSynchronously();
                service.EndCreateSharedProject();
                service.PutSharedProject(managedProject, project, isNew).RunSynchronously();
                service.GetSharedProjectError(managedProject.Id, true);
                service.TryUnlockSharedProject(managedProject, false);
            }
            else
            {
                service.CreateManagedProject(managedProject).RunSynchronously();
                service.EndCreateManagedProject();
                service.PutManagedProject(managedProject, project, isNew).RunSynchronously();
                service.GetManagedProjectError(managedProject.Id, true);
                service.TryUnlockManagedProject(managedProject, false);
            }

            // Keeps the name of the current project in step when it is the project just exported.
            if (ManagedProject != null)
                if (ManagedProject.Id == managedProject.Id)
                    ManagedProject.Name = managedProject.Name;

            return managedProject;
        }
        
        /// <summary>
        /// Same flow as ExportToService, except that a new object is built as shared and the shared
        /// create, put and unlock calls are always used.
        /// </summary>
        public static ManagedProject ShareToService(
            Project project, ManagedProject sharedProject, string modificationUserId = null)
        {
            IManagedProjectService service = LocalService;

            bool isNew = false;

            if (sharedProject == null)
            {
                isNew = true;

                sharedProject = new ManagedProject(project, true);
                if (!string.IsNullOrEmpty(modificationUserId))
                    sharedProject.ModificationUserId = new Guid(modificationUserId);
            }
            else
            {
                sharedProject.UpdateFromCProject(project);
                sharedProject.Touch(project);
            }

            if (SystemVariables.IsServer)
                sharedProject.ShareProject = true;

            var lockProject = false;
            var ts = DateTime.Now;
            while ((DateTime.Now - ts).TotalMilliseconds < 5000)
            {
                if (service.TryLockSharedProject(sharedProject, true))
                {
                    lockProject = true;
                    break;
                }
                Thread.Sleep(100);
            }

            if (!lockProject)
                throw new Exception(Babl.GetString("LockProjectError"));

            service.CreateSharedProject(sharedProject).RunSynchronously();
            service.EndCreateSharedProject();
            service.PutSharedProject(sharedProject, project, isNew).RunSynchronously();
            service.GetSharedProjectError(sharedProject.Id, true);
            service.TryUnlockSharedProject(sharedProject, false);

            if (ManagedProject != null)
                if (ManagedProject.Id == sharedProject.Id)
                    ManagedProject.Name = sharedProject.Name;

            return sharedProject;
        }
        
        #endregion

        #region Projects
        
        /// <summary>
        /// Asks every available service to refresh its managed project list.
        /// </summary>
        public static void UpdateManagedProjects()
        {
            foreach (var service in Services.Where(service => service.Available))
                service.UpdateManagedProjects();
        }
        
        public static void UpdateSharedProjects()
        {
            foreach (var service in Services.Where(service => service.Available))
                service.UpdateSharedProjects();
        }
        
        /// <summary>
        /// Refreshes the lists, then appends the managed projects and then the shared projects of
        /// each available service, in Services order. Projects flagged Invoice are included only
        /// when Feature.HasAnyInvoice is true. The lists are joined without removing duplicates.
        /// </summary>
        public static System.Collections.Generic.List<ManagedProjectTO> GetAllProjects()
        {
            var isInvoice = Feature.HasAnyInvoice();
            var allProjects = new System.Collections.Generic.List<ManagedProjectTO>();
            
            UpdateManagedProjects();
            foreach (var service in Services)
                if (service.Available)
                    foreach (var managedProject in service.ManagedProjects)
                        if (!managedProject.Invoice || isInvoice)
                            allProjects.Add(managedProject);

            UpdateSharedProjects();
            foreach (var service in Services)
                if (service.Available)
                    foreach (var managedProject in service.SharedProjects)
                        if (!managedProject.Invoice || isInvoice)
                            allProjects.Add(managedProject);
            
            return allProjects;
        }
        
        /// <summary>
        /// All three overloads do nothing when no project is current or there is no local service.
        /// </summary>
        public static void UpdateManagedBatch(ManagedBatch managedBatch)
        {
            if (ManagedProject == null)
                return;
            LocalService?.UpdateManagedBatch(managedBatch);
        }
        
        public static void UpdateManagedBatch(ManagedBatch managedBatch, 
            ActivityStatus status, Guid userId, string comment, bool nextActivity)
        {
            if (ManagedProject == null)
                return;
            LocalService?.UpdateManagedBatch(managedBatch, status, userId, comment, nextActivity);
        }

        public static void UpdateManagedBatch(ManagedBatch managedBatch,
            ActivityStatus status, Guid userId, string comment, string activity, bool sequenced)
        {
            if (ManagedProject == null)
                return;
            LocalService?.UpdateManagedBatch(managedBatch, status, userId, comment, activity, sequenced);
        }

        /// <summary>
        /// Deletes the batch behind a tree node synchronously. It skips null or non-batch nodes,
        /// runs only when a project is current, and skips nodes that are both locked and checked
        /// in.
        /// </summary>
        public static void BatchDeleteSync(Node node)
        {
            if ( (node == null) || 
                 (node.Type != ItemType.Batch) )
                return;

            if ((CyvaTixApi.ManagedProjectServiceFacade.ManagedProject == null))
                return;

            if (node.IsLocked && node.IsCheckedIn)
                return;

            BatchDeleteSync(node.Item.Guid);
        }

        /// <summary>
        /// Creates the batch synchronously. When the batch has pages and its current activity is a
        /// capture step, the batch is marked completed by the current user, with an empty comment
        /// and no move to the next activity. setIsCreating is called with false at the end.
        /// </summary>
        public static void UpdateManagedProjectBatch(Guid batchId, string batchName,
            bool hasPages, SetIsCreatingFct setIsCreating = null)
        {
            var managedBatch = CreateManagedBatchSync(batchName, batchId);
            if ((hasPages) && (managedBatch.CurrentActivity.IsCapture))
                UpdateManagedBatch(
                    managedBatch, ActivityStatus.Completed, ProjectManager.CurrentUser.Id, "", false);
            if (setIsCreating != null)
                setIsCreating(false);
        }

        /// <summary>
        /// Applies the same skips as BatchDeleteSync(Node), but reads the type from node.Item. It
        /// then forwards the node's id, name and page state.
        /// </summary>
        public static void UpdateManagedProjectBatch(Node node, SetIsCreatingFct setIsCreating = null)
        {
            if ( (node == null) || 
                 (node.Item.Type != ItemType.Batch) )
                return;

            if ((CyvaTixApi.ManagedProjectServiceFacade.ManagedProject == null))
                return;

            if (node.IsLocked && node.IsCheckedIn)
                return;
            
            UpdateManagedProjectBatch(node.Item.Guid, node.Name, node.HasPages(), setIsCreating);
        }
        
        #endregion
    }
}
