/*
 * Connects to one project server through a ProjectClient and exposes project, batch, lock, error,
 * counter and file operations, most of which forward straight to that client. The constructor
 * builds the client from the server's host and port. Callers then use Open to check availability
 * and open the client, Init to create the ProjectManagerService and pass its configuration to the
 * client, and Login to record the user and set the client id. The ManagedProjects and
 * SharedProjects lists are cached here and refreshed from the client. Cancellable operations share
 * one CancellationTokenSource on the client, which InitCancel replaces and the Cancel methods
 * trigger.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using IPSxCore;

namespace CyvaTixApi
{
    public class ManagedProjectRemoteService : IManagedProjectService, IIdentificationTokenSource, INotifyPropertyChanged
    {
        /// <summary>
        /// Created once in the constructor and also used as the lock object. The project refreshes,
        /// InitCancel, Logout and Close therefore never run at the same time on one instance.
        /// </summary>
        protected ProjectClient Client;
        /// <summary>
        /// Both list fields stay null until a getter creates an empty list or an Update method
        /// fills them from the client.
        /// </summary>
        private List<ManagedProjectTO> _managedProjects;
        private List<ManagedProjectTO> _sharedProjects;

        protected void WriteLine(string message)
        {
        }

        public ManagedProjectRemoteService(ManagedProjectServer server, bool useSsl)
        {
            Server = server;
            Client = new ProjectClient(server.Host + ":" + server.Port, useSsl);
        }

        public bool Open()
        {
            // Reads the availability stored by the last CheckAvailability call without probing the
            // network again. On failure it copies the server's own error text.
            if (!Server.Available)
            {
                ConnectionError = Server.ConnectionError;
                return false;
            }
            // Reached only when the server is marked available. A false result from the client is
            // reported with a fixed message instead of the server's error.
            if (!Client.Open())
            {
                ConnectionError = "Unable to open connection";
                return false;
            }
            return true;
        }

        public bool Init()
        {
            // Unlike Open, this failure path leaves ConnectionError unchanged.
            if (!Server.Available)
            {
                return false;
            }
            if (Client == null)
            {
                return false;
            }
            bool error = false;
            // Any exception from creating the service or from Client.Init becomes a false result,
            // and its message is added to ConnectionError. The exception is not rethrown.
            try {
                ProjectManagerService = new ProjectManagerService(this as ProjectManagerRemoteService);
                Client.Init(ProjectManagerService.CurrentConfiguration);
            }
            catch (Exception e)
            {
                error = true;
                ConnectionError = "Unable to init connection (" + e.Message + ")";
            }
	        if (error) {
                return false;
		    }
            return true;
        }

        /// <summary>
        /// Set by Init, or by the first successful Login if Init has not set it. Logout reads its
        /// configuration in shared-data mode.
        /// </summary>
        public ProjectManagerService ProjectManagerService { get; private set; }

        public ManagedProjectServer Server { get; }

        public override string ToString()
        {
            return "Shared Projects on " + Server.Name + " (" + Server.Host + ")" + (Available ? "" : " - Unavailable");
        }

        public void CheckAvailability()
        {
            // Refreshes the server's Available and ConnectionError values, which Open, Available,
            // Init and ToString read afterwards.
            Server.CheckAvailability();
        }
        public string Name => Server.Name + " (" + Server.Host + ")";

        public bool Available => Server.Available;

        public string ConnectionError { get; private set; }

        /**
        * User/TeamCenter managed projects
        */
        public List<ManagedProjectTO> ManagedProjects
        {
            // Never returns null: the first read creates an empty list and stores it.
            get { return _managedProjects ?? (_managedProjects = new List<ManagedProjectTO>()); }
            set
            {
                // Compares references, so assigning the same list instance raises no event even if
                // its contents changed in place.
                if (_managedProjects == value) return;
                _managedProjects = value;
                OnPropertyChanged("ManagedProjects");
            }
        }

        /**
        *  Shared production projects
        */
        public List<ManagedProjectTO> SharedProjects
        {
            get { return _sharedProjects ?? (_sharedProjects = new List<ManagedProjectTO>()); }
            set
            {
                if (_sharedProjects == value) return;
                _sharedProjects = value;
                OnPropertyChanged("SharedProjects");
            }
        }

        public void Ping()
        {
            Client.Ping();
        }

        public List<ManagedProjectTO> GetManagedProjectTable()
        {
            return Client.GetManagedProjectTable();
        }
 
        public List<ManagedProjectTO> GetSharedProjectTable()
        {
            return Client.GetSharedProjectTable();
        }

        public ManagedProject GetManagedProject(Guid projectId, bool load)
        {
            return Client.GetManagedProject(projectId, load);
        }

        public ManagedProject GetSharedProject(Guid projectId, bool load)
        {
            return Client.GetSharedProject(projectId, load);
        }

        public void UpdateManagedProjects()
        {
            // Holding the client lock keeps the server update and the table read together. The
            // field is written directly, bypassing the setter, so no PropertyChanged event is
            // raised.
            lock (Client)
            {
                Client.UpdateManagedProjects();
                _managedProjects = Client.GetManagedProjectTable();
            }
        }

        public void UpdateSharedProjects()
        {
            // Same pattern as UpdateManagedProjects: refresh on the server, read the table, assign
            // the field silently under the client lock.
            lock (Client)
            {
                Client.UpdateSharedProjects();
                _sharedProjects = Client.GetSharedProjectTable();
            }
        }

        public void UnzipManagedProjects(string zipFilePath, string targetPath)
        {
            Client.UnzipManagedProjects(zipFilePath, targetPath);
        }

        public void UnzipSharedProjects(string zipFilePath, string targetPath)
        {
            Client.UnzipSharedProjects(zipFilePath, targetPath);
        }

        public ActivityCollection GetActivityCollection(Guid projectId)
        {
            return Client.GetActivityCollection(projectId);
        }

        public BatchCollection GetBatchCollection(Guid projectId)
        {
            return Client.GetBatchCollection(projectId);
        }

        public Guid[] GetBatchIds(Guid projectId)
        {
            // A null from the client becomes an empty array, so callers can iterate the result
            // without a null check.
            return Client.GetBatchIds(projectId) ?? new Guid[0];
        }

        public BatchSnapshot[] GetBatchSnapshots(Guid projectId)
        {
            return Client.GetBatchSnapshots(projectId);
        }

        public ManagedBatch GetManagedBatch(Guid projectId, Guid batchId)
        {
            return Client.GetManagedBatch(projectId, batchId);
        }

        public void CommitProjectStats(Guid projectId)
        {
            Client.CommitProjectStats(projectId);
        }

        public Task<Project> LoadProject()
        {
            return Client.GetProject();
        }

        public void CancelBatchCheckOut()
        {
            // Every Cancel method in this class calls CancelTask. All of them cancel the one token
            // source on the client, whichever operation is currently using it.
            CancelTask();
        }

        public void EndBatchCheckOut()
        {
            EndTask();
        }

        public Task DeleteManagedBatch(Guid batchId)
        {
            return Client.DeleteManagedBatch(batchId);
        }

        public void CancelDeleteManagedBatch()
        {
            CancelTask();
        }

        public void EndDeleteManagedBatch()
        {
            EndTask();
        }

        public void CancelDeleteManagedProject()
        {
            CancelTask();
        }

        public void EndDeleteManagedProject()
        {
            EndTask();
        }

        public void CancelDeleteSharedProject()
        {
            CancelTask();
        }

        public void EndDeleteSharedProject()
        {
            EndTask();
        }

        public void SetManagedProjectError(Guid projectId, string error)
        {
            Client.SetManagedProjectError(projectId, error);
        }

        public void SetSharedProjectError(Guid projectId, string error)
        {
            Client.SetSharedProjectError(projectId, error);
        }

        public string GetManagedProjectError(Guid projectId, bool delete = false)
        {
            return Client.GetManagedProjectError(projectId, delete);
        }

        public string GetSharedProjectError(Guid projectId, bool delete = false)
        {
            return Client.GetSharedProjectError(projectId, delete);
        }

        public Guid GetClientId()
        {
            return Client.GetClientId();
        }

        public void SetClientId(bool reset)
        {
            Client.SetClientId(reset);
        }

        public bool CanUnlockProject(Guid projectId)
        {
            return Client.CanUnlockProject(projectId);
        }

        public bool CanLockProject(Guid projectId, bool exclusive)
        {
            return Client.CanLockProject(projectId, exclusive);
        }

        public bool TryLockManagedProject(ManagedProject project, bool exclusive)
        {
            return Client.TryLockManagedProject(project, exclusive);
        }

        public bool TryUnlockManagedProject(ManagedProject project, bool force = false)
        {
            return Client.TryUnlockManagedProject(project, force);
        }

        public bool TryUnlockAllManagedProjects(bool force)
        {
            return Client.TryUnlockAllManagedProjects(force);
        }

        public bool TryLockSharedProject(ManagedProject project, bool exclusive)
        {
            return Client.TryLockSharedProject(project, exclusive);
        }

        public bool TryUnlockSharedProject(ManagedProject project, bool force = false)
        {
            return Client.TryUnlockSharedProject(project, force);
        }

        public bool TryUnlockAllSharedProjects(bool force)
        {
            return Client.TryUnlockAllSharedProjects(force);
        }

        public void CancelBatchCheckIn()
        {
            CancelTask();
        }

        public void EndBatchCheckIn()
        {
            EndTask();
        }

        public bool CanUnlockBatch(Guid batchId)
        {
            return Client.CanUnlockBatch(batchId);
        }

        public bool CanLockBatch(Guid batchId)
        {
            return Client.CanLockBatch(batchId);
        }

        public bool TryLockBatch(ManagedBatch batch)
        {
            return Client.TryLockBatch(batch);
        }

        public bool TryUnlockBatch(ManagedBatch batch, bool force = false)
        {
            return Client.TryUnlockBatch(batch, force);
        }

        public bool TryLockBatch(Guid projectId, ManagedBatch batch)
        {
            return Client.TryLockBatch(projectId, batch);
        }

        public bool TryUnlockBatch(Guid projectId, ManagedBatch batch, bool force = false)
        {
            return Client.TryUnlockBatch(projectId, batch, force);
        }

        public Task<ManagedBatch> CreateManagedBatch(string batchName, Guid projectId, Guid batchId)
        {
            return Client.CreateManagedBatch(batchName, projectId, batchId);
        }

        public Task CreateManagedProject(ManagedProject template)
        {
            return Client.CreateManagedProject(template);
        }

        public Task CreateSharedProject(ManagedProject template)
        {
            return Client.CreateSharedProject(template);
        }

        public void SaveManagedBatchState(ManagedBatch managedBatch)
        {
            Client.SaveManagedBatchState(managedBatch);
        }

        public ContentState LoadManagedBatchState(ManagedBatch managedBatch)
        {
            ContentState result = Client.LoadManagedBatchState(managedBatch);
            return result;
        }

        public void UpdateManagedBatch(ManagedBatch managedBatch)
        {
            Client.UpdateManagedBatch(managedBatch);
        }

        public void UpdateManagedBatch(ManagedBatch managedBatch, ActivityStatus status, Guid userId, string comment, bool nextActivity)
        {
            Client.UpdateManagedBatch(managedBatch, status, userId, comment, nextActivity);
        }

        public void UpdateManagedBatch(ManagedBatch managedBatch, ActivityStatus status, Guid userId, string comment, string activity, bool sequenced)
        {
            Client.UpdateManagedBatch(managedBatch, status, userId, comment, activity, sequenced);
        }

        public void UpdateManagedBatch(ManagedBatch managedBatch, int completionMax, int completionValue)
        {
            Client.UpdateManagedBatch(managedBatch, completionMax, completionValue);
        }

        public void EndCreateManagedProject()
        {
            EndTask();
        }

        public void EndCreateSharedProject()
        {
            EndTask();
        }

        /**
         * Cancel task
         */
        public void CancelTask()
        {
            // Requires InitCancel to have installed a token source. Once cancelled, the source
            // stays cancelled until InitCancel replaces it.
            Client.CancellationTokenSource.Cancel();
        }

        public void InitCancel()
        {
            // Disposes the previous source and installs a fresh one under the client lock. A
            // cancelled source cannot be reset, so this is how a new cancellable operation starts
            // uncancelled.
            lock (Client)
            {
                Client.CancellationTokenSource?.Dispose();
                Client.CancellationTokenSource = new CancellationTokenSource();
            }
        }
        /**
         * End task 
         */
        private static void EndTask()
        {
        }

        /// <summary>
        /// Set by a successful Login and cleared by Logout.
        /// </summary>
        public string CurrentUsername { get; private set; }

        public User Login(string username, string password, bool interactive = true)
        {
            
            // A null user means the login failed. In that case no state changes and null is
            // returned.
            User user = Client.Login(username, password, interactive);
            if (user != null)
            {
                // Stores the user name as the caller typed it, not the name returned by the
                // server.
                CurrentUsername = username;
                // The service is only created here if Init has not already made one. The logged-in
                // user's id then becomes the client id.
                ProjectManagerService = ProjectManagerService ?? new ProjectManagerService(this as ProjectManagerRemoteService);
                ProjectManagerService.SetClientId(user.Id, false);
                Log("Login", null, null, null, null);
            }
            return user;
        }

        public User Login(User user)
        {
            // This overload takes its user name from the user object the server returns.
            var u = Client.Login(user);
            if (u != null)
            {
                CurrentUsername = u.Name;
                // Copies the caller's password onto the returned user object.
                u.Password = user.Password;
                ProjectManagerService = ProjectManagerService ?? new ProjectManagerService(this as ProjectManagerRemoteService);
                ProjectManagerService.SetClientId(u.Id, false);
                Log("Login", null, null, null, null);
            }
            return u;
        }

        /// <summary>
        /// Logs in the auto-login user from the current user settings with an empty password and
        /// non-interactively.
        /// </summary>
        public User Login() => Login(UserSettings.Current.AutoLoggedUser, "", false);

        public void Logout()
        {
            // The log entry is written before the client logs out. After that the connection is
            // closed without aborting and the user name is cleared.
            lock (Client)
            {
                Log("Logout", null, null, null, null);
                Client.Logout();
                Client.Close(false);
                CurrentUsername = null;
                // In shared-data mode the access control also forgets the remote user. This path
                // needs ProjectManagerService to have been set by Init or Login.
                if (SystemVariables.IsSharedData)
                {
                    ProjectManagerService.CurrentConfiguration.AccessControl.ForgetSharedRemoteUser();
                }
            }
        }

        public void Close(bool abort = false)
        {
            // The lock keeps Close from overlapping a project refresh, InitCancel or Logout on the
            // same client.
            lock (Client)
            {
                Client.Close(abort);
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local first means an unsubscribe between the null check
            // and the call cannot lead to invoking null.
            var handler = this.PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Exposes the client's token as this object's identification token.
        /// </summary>
        public Guid Token => Client.Token;

        public void Log(string message, string project, string batch, string activity, string status)
        {
        }

        public void ConcatLog(string path)
        {
        }

        public void CleanupLog()
        {
        }

        public Task DeleteManagedProject(Guid projectId)
        {
            return Client.DeleteManagedProject(projectId);
        }

        public Task DeleteSharedProject(Guid projectId)
        {
            return Client.DeleteSharedProject(projectId);
        }

        public Task<Project> LoadManagedProject(ManagedProject managedProject)
        {
            return Client.GetManagedProject(managedProject);
        }

        public Task<Project> LoadSharedProject(ManagedProject sharedProject)
        {
            return Client.GetSharedProject(sharedProject);
        }

        public Task PutManagedProject(ManagedProject managedProject, Project project, bool isNew)
        {
            return Client.PutManagedProject(managedProject, project, isNew);
        }

        public Task PutSharedProject(ManagedProject sharedProject, Project project, bool isNew)
        {
            return Client.PutSharedProject(sharedProject, project, isNew);
        }

        public Task BatchCheckOut(Guid projectId, Guid batchId, Node rootNode)
        {
            return Client.BatchCheckOutAsync(projectId, batchId, rootNode);
        }

        public Task BatchCheckIn(ManagedProject managedProject, Node batchNode)
        {
            return Client.BatchCheckInAsync(managedProject, batchNode);
        }
        public string GetManagedProjectFiles(ManagedProject managedProject)
        {
            return Client.GetManagedProjectFiles(managedProject);
        }

        public string GetSharedProjectFiles(ManagedProject managedProject)
        {
            return Client.GetSharedProjectFiles(managedProject);
        }

        public string DownloadManagedProjectFiles(ManagedProject managedProject)
        {
            return Client.DownloadManagedProjectFiles(managedProject);
        }

        public string DownloadSharedProjectFiles(ManagedProject sharedProject)
        {
            return Client.DownloadSharedProjectFiles(sharedProject);
        }

        public long UploadBatchSync(Guid projectId, Guid batchId)
        {
            return Client.UploadBatchSync(projectId, batchId);
        }

        public long DownloadBatchSync(Guid projectId, Guid batchId)
        {
            return Client.DownloadBatchSync(projectId, batchId);
        }

        public ManagedBatch CreateManagedBatchSync(string batchName, Guid batchId, Guid versionId)
        {
            return Client.CreateManagedBatchSync(batchName, batchId, versionId);
        }

        public void WriteCounter(ManagedProject project, string name, int counter)
        {
            Client.WriteCounter(project, name, counter);
        }

        public int ReadCounter(ManagedProject project, string type, IndexingType indexingType)
        {
            return Client.ReadCounter(project, type, indexingType);
        }

        public int ReadCounter(ManagedProject project, string type, out string date, IndexingType indexingType)
        {
            // Overload that also returns a date string from the client through the out parameter.
            return Client.ReadCounter(project, type, out date, indexingType);
        }

        public void IncrementCounter(ManagedProject project, ItemType type, string name)
        {
            Client.IncrementCounter(project, type, name);
        }

        public void WriteCounters(ManagedProject project)
        {
            Client.WriteCounters(project);
        }

        public void WriteSettingsCounters(ManagedProject project)
        {
            Client.WriteSettingsCounters(project);
        }
    }
}
