namespace CyvaTixApi
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Threading;
    using System.Threading.Tasks;
    using IPSxCore;
    using Engine = WPFLocalizeExtension.Engine;

    /// <summary>
    /// The project service of this machine's repository: the twin of ManagedProjectRemoteService
    /// whose client calls the ProjectManagerService in-process instead of a project server.
    /// </summary>
    public class ManagedProjectLocalService : IManagedProjectService, IIdentificationTokenSource
    {
        protected ProjectClient Client;
        private List<ManagedProjectTO> _managedProjects;
        private List<ManagedProjectTO> _sharedProjects;

        public ManagedProjectLocalService()
        {
            ProjectManagerService = new ProjectManagerService((string)null);
            Client = new ProjectClient(ProjectManagerService);
        }

        /// <summary>A service working as that user (the synchronisation's AutoSyncUser).</summary>
        public ManagedProjectLocalService(User user) : this()
        {
            CurrentUsername = user.Name;
        }

        public ProjectManagerService ProjectManagerService { get; }

        public override string ToString() => Name;

        public bool Open() => Client.Open();

        public bool Init()
        {
            Client.Init(ProjectManagerService.CurrentConfiguration);
            return true;
        }

        public void CheckAvailability()
        {
        }

        public string Name => Engine.Babl.GetString("LocalService");

        public bool Available => ProjectManagerService.CurrentConfiguration != null;

        public string ConnectionError { get; private set; }

        public List<ManagedProjectTO> ManagedProjects => _managedProjects ?? (_managedProjects = new List<ManagedProjectTO>());

        public List<ManagedProjectTO> SharedProjects => _sharedProjects ?? (_sharedProjects = new List<ManagedProjectTO>());

        public void UpdateManagedProjects()
        {
            lock (Client)
            {
                Client.UpdateManagedProjects();
                _managedProjects = Client.GetManagedProjectTable();
            }
            OnPropertyChanged("ManagedProjects");
        }

        public void UpdateSharedProjects()
        {
            lock (Client)
            {
                Client.UpdateSharedProjects();
                _sharedProjects = Client.GetSharedProjectTable();
            }
            OnPropertyChanged("SharedProjects");
        }

        public Guid[] GetBatchIds(Guid projectId) => Client.GetBatchIds(projectId) ?? new Guid[0];

        public Task<Project> LoadProject() => Client.GetProject();

        public Task<Project> LoadManagedProject(ManagedProject managedProject) => Client.GetManagedProject(managedProject);

        public Task<Project> LoadSharedProject(ManagedProject sharedProject) => Client.GetSharedProject(sharedProject);

        public Task BatchCheckOut(Guid projectId, Guid batchId, Node rootNode) => Client.BatchCheckOutAsync(projectId, batchId, rootNode);

        public Task BatchCheckIn(ManagedProject managedProject, Node batchNode) => Client.BatchCheckInAsync(managedProject, batchNode);

        public void CancelTask() => Client.CancellationTokenSource.Cancel();

        public void InitCancel()
        {
            lock (Client)
            {
                Client.CancellationTokenSource?.Dispose();
                Client.CancellationTokenSource = new CancellationTokenSource();
            }
        }

        public string CurrentUsername { get; private set; }

        public User Login(string username, string password, bool interactive = true)
        {
            User user = ProjectManagerService.Authenticate(username, password, interactive);
            if (user != null)
            {
                CurrentUsername = username;
                ProjectManagerService.SetClientId(user.Id, false);
            }
            return user;
        }

        public User Login(User user) => Login(user.Name, user.Password);

        public User Login() => Login(UserSettings.Current.AutoLoggedUser, "", false);

        public void Logout()
        {
            CurrentUsername = null;
        }

        public void Close(bool abort = false)
        {
        }

        public Guid Token => Client.Token;

        public void Log(string message, string project, string batch, string activity, string status) =>
            ProjectManagerService.Log(Token, message, CurrentUsername ?? ProjectManager.CurrentUser?.Name, string.Empty, project, batch, activity, status);

        /// <summary>Appends the log file of the repository's log folder (a worker's) to the repository's log and deletes it.</summary>
        public void ConcatLog(string path) => ProjectManagerService.ConcatLog(Token, path);

        public void CleanupLog() => ProjectManagerService.CleanupLog();

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        public void Ping() => Client.Ping();

        public List<ManagedProjectTO> GetManagedProjectTable() => Client.GetManagedProjectTable();

        public List<ManagedProjectTO> GetSharedProjectTable() => Client.GetSharedProjectTable();

        public ManagedProject GetManagedProject(Guid projectId, bool load) => Client.GetManagedProject(projectId, load);

        public ManagedProject GetSharedProject(Guid projectId, bool load) => Client.GetSharedProject(projectId, load);

        public void UnzipManagedProjects(string zipFilePath, string targetPath) => Client.UnzipManagedProjects(zipFilePath, targetPath);

        public void UnzipSharedProjects(string zipFilePath, string targetPath) => Client.UnzipSharedProjects(zipFilePath, targetPath);

        public ActivityCollection GetActivityCollection(Guid projectId) => Client.GetActivityCollection(projectId);

        public BatchCollection GetBatchCollection(Guid projectId) => Client.GetBatchCollection(projectId);

        public BatchSnapshot[] GetBatchSnapshots(Guid projectId) => Client.GetBatchSnapshots(projectId);

        public ManagedBatch GetManagedBatch(Guid projectId, Guid batchId) => Client.GetManagedBatch(projectId, batchId);

        public void CommitProjectStats(Guid projectId) => Client.CommitProjectStats(projectId);

        public void CancelBatchCheckOut() => CancelTask();

        public void EndBatchCheckOut() { }

        public Task DeleteManagedBatch(Guid batchId) => Client.DeleteManagedBatch(batchId);

        public void CancelDeleteManagedBatch() => CancelTask();

        public void EndDeleteManagedBatch() { }

        public void CancelDeleteManagedProject() => CancelTask();

        public void EndDeleteManagedProject() { }

        public void CancelDeleteSharedProject() => CancelTask();

        public void EndDeleteSharedProject() { }

        public void SetManagedProjectError(Guid projectId, string error) => Client.SetManagedProjectError(projectId, error);

        public void SetSharedProjectError(Guid projectId, string error) => Client.SetSharedProjectError(projectId, error);

        public string GetManagedProjectError(Guid projectId, bool delete = false) => Client.GetManagedProjectError(projectId, delete);

        public string GetSharedProjectError(Guid projectId, bool delete = false) => Client.GetSharedProjectError(projectId, delete);

        public Guid GetClientId() => Client.GetClientId();

        public void SetClientId(bool reset) => Client.SetClientId(reset);

        public bool CanUnlockProject(Guid projectId) => Client.CanUnlockProject(projectId);

        public bool CanLockProject(Guid projectId, bool exclusive) => Client.CanLockProject(projectId, exclusive);

        public bool TryLockManagedProject(ManagedProject project, bool exclusive) => Client.TryLockManagedProject(project, exclusive);

        public bool TryUnlockManagedProject(ManagedProject project, bool force = false) => Client.TryUnlockManagedProject(project, force);

        public bool TryUnlockAllManagedProjects(bool force) => Client.TryUnlockAllManagedProjects(force);

        public bool TryLockSharedProject(ManagedProject project, bool exclusive) => Client.TryLockSharedProject(project, exclusive);

        public bool TryUnlockSharedProject(ManagedProject project, bool force = false) => Client.TryUnlockSharedProject(project, force);

        public bool TryUnlockAllSharedProjects(bool force) => Client.TryUnlockAllSharedProjects(force);

        public void CancelBatchCheckIn() => CancelTask();

        public void EndBatchCheckIn() { }

        public bool CanUnlockBatch(Guid batchId) => Client.CanUnlockBatch(batchId);

        public bool CanLockBatch(Guid batchId) => Client.CanLockBatch(batchId);

        public bool TryLockBatch(ManagedBatch batch) => Client.TryLockBatch(batch);

        public bool TryUnlockBatch(ManagedBatch batch, bool force = false) => Client.TryUnlockBatch(batch, force);

        public bool TryLockBatch(Guid projectId, ManagedBatch batch) => Client.TryLockBatch(projectId, batch);

        public bool TryUnlockBatch(Guid projectId, ManagedBatch batch, bool force = false) => Client.TryUnlockBatch(projectId, batch, force);

        public Task<ManagedBatch> CreateManagedBatch(string batchName, Guid projectId, Guid batchId) => Client.CreateManagedBatch(batchName, projectId, batchId);

        public Task CreateManagedProject(ManagedProject template) => Client.CreateManagedProject(template);

        public Task CreateSharedProject(ManagedProject template) => Client.CreateSharedProject(template);

        public void SaveManagedBatchState(ManagedBatch managedBatch) => Client.SaveManagedBatchState(managedBatch);

        public ContentState LoadManagedBatchState(ManagedBatch managedBatch) => Client.LoadManagedBatchState(managedBatch);

        public void UpdateManagedBatch(ManagedBatch managedBatch) => Client.UpdateManagedBatch(managedBatch);

        public void UpdateManagedBatch(ManagedBatch managedBatch, ActivityStatus status, Guid userId, string comment, bool nextActivity) => Client.UpdateManagedBatch(managedBatch, status, userId, comment, nextActivity);

        public void UpdateManagedBatch(ManagedBatch managedBatch, ActivityStatus status, Guid userId, string comment, string activity, bool sequenced) => Client.UpdateManagedBatch(managedBatch, status, userId, comment, activity, sequenced);

        public void UpdateManagedBatch(ManagedBatch managedBatch, int completionMax, int completionValue) => Client.UpdateManagedBatch(managedBatch, completionMax, completionValue);

        public void EndCreateManagedProject() { }

        public void EndCreateSharedProject() { }

        public Task DeleteManagedProject(Guid projectId) => Client.DeleteManagedProject(projectId);

        public Task DeleteSharedProject(Guid projectId) => Client.DeleteSharedProject(projectId);

        public Task PutManagedProject(ManagedProject managedProject, Project project, bool isNew) => Client.PutManagedProject(managedProject, project, isNew);

        public Task PutSharedProject(ManagedProject sharedProject, Project project, bool isNew) => Client.PutSharedProject(sharedProject, project, isNew);

        public string GetManagedProjectFiles(ManagedProject managedProject) => Client.GetManagedProjectFiles(managedProject);

        public string GetSharedProjectFiles(ManagedProject managedProject) => Client.GetSharedProjectFiles(managedProject);

        public string DownloadManagedProjectFiles(ManagedProject managedProject) => Client.DownloadManagedProjectFiles(managedProject);

        public string DownloadSharedProjectFiles(ManagedProject sharedProject) => Client.DownloadSharedProjectFiles(sharedProject);

        public long UploadBatchSync(Guid projectId, Guid batchId) => Client.UploadBatchSync(projectId, batchId);

        public long DownloadBatchSync(Guid projectId, Guid batchId) => Client.DownloadBatchSync(projectId, batchId);

        public ManagedBatch CreateManagedBatchSync(string batchName, Guid batchId, Guid versionId) => Client.CreateManagedBatchSync(batchName, batchId, versionId);

        public void WriteCounter(ManagedProject project, string name, int counter) => Client.WriteCounter(project, name, counter);

        public int ReadCounter(ManagedProject project, string type, IndexingType indexingType) => Client.ReadCounter(project, type, indexingType);

        public int ReadCounter(ManagedProject project, string type, out string date, IndexingType indexingType) => Client.ReadCounter(project, type, out date, indexingType);

        public void IncrementCounter(ManagedProject project, ItemType type, string name) => Client.IncrementCounter(project, type, name);

        public void WriteCounters(ManagedProject project) => Client.WriteCounters(project);

        public void WriteSettingsCounters(ManagedProject project) => Client.WriteSettingsCounters(project);
    }
}
