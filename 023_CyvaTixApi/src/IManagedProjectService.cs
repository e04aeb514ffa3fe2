namespace CyvaTixApi
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Threading.Tasks;
    using IPSxCore;

    /// <summary>
    /// A project repository the facade works with: the local one (ManagedProjectLocalService) or a
    /// project server (ManagedProjectRemoteService). The members are those the two services offer.
    /// </summary>
    public interface IManagedProjectService : INotifyPropertyChanged, IIdentificationTokenSource
    {
        bool Open();
        bool Init();
        void CheckAvailability();
        string Name { get; }
        bool Available { get; }
        string ConnectionError { get; }
        List<ManagedProjectTO> ManagedProjects { get; }
        List<ManagedProjectTO> SharedProjects { get; }
        void Ping();
        List<ManagedProjectTO> GetManagedProjectTable();
        List<ManagedProjectTO> GetSharedProjectTable();
        ManagedProject GetManagedProject(Guid projectId, bool load);
        ManagedProject GetSharedProject(Guid projectId, bool load);
        void UpdateManagedProjects();
        void UpdateSharedProjects();
        void UnzipManagedProjects(string zipFilePath, string targetPath);
        void UnzipSharedProjects(string zipFilePath, string targetPath);
        ActivityCollection GetActivityCollection(Guid projectId);
        BatchCollection GetBatchCollection(Guid projectId);
        Guid[] GetBatchIds(Guid projectId);
        BatchSnapshot[] GetBatchSnapshots(Guid projectId);
        ManagedBatch GetManagedBatch(Guid projectId, Guid batchId);
        void CommitProjectStats(Guid projectId);
        Task<Project> LoadProject();
        void CancelBatchCheckOut();
        void EndBatchCheckOut();
        Task DeleteManagedBatch(Guid batchId);
        void CancelDeleteManagedBatch();
        void EndDeleteManagedBatch();
        void CancelDeleteManagedProject();
        void EndDeleteManagedProject();
        void CancelDeleteSharedProject();
        void EndDeleteSharedProject();
        void SetManagedProjectError(Guid projectId, string error);
        void SetSharedProjectError(Guid projectId, string error);
        string GetManagedProjectError(Guid projectId, bool delete = false);
        string GetSharedProjectError(Guid projectId, bool delete = false);
        Guid GetClientId();
        void SetClientId(bool reset);
        bool CanUnlockProject(Guid projectId);
        bool CanLockProject(Guid projectId, bool exclusive);
        bool TryLockManagedProject(ManagedProject project, bool exclusive);
        bool TryUnlockManagedProject(ManagedProject project, bool force = false);
        bool TryUnlockAllManagedProjects(bool force);
        bool TryLockSharedProject(ManagedProject project, bool exclusive);
        bool TryUnlockSharedProject(ManagedProject project, bool force = false);
        bool TryUnlockAllSharedProjects(bool force);
        void CancelBatchCheckIn();
        void EndBatchCheckIn();
        bool CanUnlockBatch(Guid batchId);
        bool CanLockBatch(Guid batchId);
        bool TryLockBatch(ManagedBatch batch);
        bool TryUnlockBatch(ManagedBatch batch, bool force = false);
        bool TryLockBatch(Guid projectId, ManagedBatch batch);
        bool TryUnlockBatch(Guid projectId, ManagedBatch batch, bool force = false);
        Task<ManagedBatch> CreateManagedBatch(string batchName, Guid projectId, Guid batchId);
        Task CreateManagedProject(ManagedProject template);
        Task CreateSharedProject(ManagedProject template);
        void SaveManagedBatchState(ManagedBatch managedBatch);
        ContentState LoadManagedBatchState(ManagedBatch managedBatch);
        void UpdateManagedBatch(ManagedBatch managedBatch);
        void UpdateManagedBatch(ManagedBatch managedBatch, ActivityStatus status, Guid userId, string comment, bool nextActivity);
        void UpdateManagedBatch(ManagedBatch managedBatch, ActivityStatus status, Guid userId, string comment, string activity, bool sequenced);
        void UpdateManagedBatch(ManagedBatch managedBatch, int completionMax, int completionValue);
        void EndCreateManagedProject();
        void EndCreateSharedProject();
        void CancelTask();
        void InitCancel();
        string CurrentUsername { get; }
        User Login(string username, string password, bool interactive = true);
        User Login(User user);
        /// <summary>Logs in the user the settings log in automatically (UserSettings.AutoLoggedUser).</summary>
        User Login();
        void Logout();
        void Close(bool abort = false);
        Guid Token { get; }
        void Log(string message, string project, string batch = null, string activity = null, string status = null);
        void ConcatLog(string path);
        void CleanupLog();
        Task DeleteManagedProject(Guid projectId);
        Task DeleteSharedProject(Guid projectId);
        Task<Project> LoadManagedProject(ManagedProject managedProject);
        Task<Project> LoadSharedProject(ManagedProject sharedProject);
        Task PutManagedProject(ManagedProject managedProject, Project project, bool isNew);
        Task PutSharedProject(ManagedProject sharedProject, Project project, bool isNew);
        Task BatchCheckOut(Guid projectId, Guid batchId, Node rootNode);
        Task BatchCheckIn(ManagedProject managedProject, Node batchNode);
        string GetManagedProjectFiles(ManagedProject managedProject);
        string GetSharedProjectFiles(ManagedProject managedProject);
        string DownloadManagedProjectFiles(ManagedProject managedProject);
        string DownloadSharedProjectFiles(ManagedProject sharedProject);
        long UploadBatchSync(Guid projectId, Guid batchId);
        long DownloadBatchSync(Guid projectId, Guid batchId);
        ManagedBatch CreateManagedBatchSync(string batchName, Guid batchId, Guid versionId);
        void WriteCounter(ManagedProject project, string name, int counter);
        int ReadCounter(ManagedProject project, string type, IndexingType indexingType);
        int ReadCounter(ManagedProject project, string type, out string date, IndexingType indexingType);
        void IncrementCounter(ManagedProject project, ItemType type, string name);
        void WriteCounters(ManagedProject project);
        void WriteSettingsCounters(ManagedProject project);
    }

    /// <summary>A service that logs users in and hands out the session token.</summary>
    public interface IIdentificationTokenSource
    {
        Guid Token { get; }
        User Login(string username, string password, bool interactive = true);
        User Login(User user);
        /// <summary>Logs in the user the settings log in automatically (UserSettings.AutoLoggedUser).</summary>
        User Login();
        void Logout();
    }
}
