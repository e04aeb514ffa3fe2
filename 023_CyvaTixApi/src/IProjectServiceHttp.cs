/*
 * Exposes a WCF contract that needs a session, through which clients read and change users,
 * permissions, groups, managed and shared projects, batches, counters, locks, error text and
 * server files. Login takes only a username and returns a salt and hash pair. Authenticate takes
 * the username with an authentication token and returns a User. Every operation other than
 * HttpPing, Login and Authenticate takes a Guid token as its first argument. Locking comes in
 * pairs: a CanLock or CanUnlock query sits beside a TryLock or TryUnlock attempt that reports
 * success as a bool.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

using IPSxCore;

namespace CyvaTixApi
{
    /// <summary>
    /// SessionMode.Required makes WCF reject hosting this contract on a binding that cannot keep a
    /// session, so calls made through one client channel share a session.
    /// </summary>
    [ServiceContract(Namespace = "http://IPS12Server", Name = "IProjectServiceHttp", SessionMode = SessionMode.Required)]
    public interface IProjectServiceHttp
    {
        [OperationContract]
        void HttpPing();

        [OperationContract]
        List<ManagedProjectTO> GetManagedProjectTable(Guid token);

        [OperationContract]
        List<ManagedProjectTO> GetSharedProjectTable(Guid token);

        /// <summary>
        /// The names salt and hash exist only at compile time, so the serialized ValueTuple carries
        /// its two strings as Item1 and Item2.
        /// </summary>
        [OperationContract]
        (string salt, string hash) Login(string username);

        [OperationContract]
        User Authenticate(string username, string authenticationToken);

        /// <summary>
        /// A one-way operation returns as soon as the message is sent and gets no reply, so the
        /// caller learns nothing of success or failure. The same holds for every IsOneWay member
        /// below, including the deletes, unzips and counter writes.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void Logout(Guid token);

        [OperationContract]
        UserCollection GetUserCollection(Guid token);

        [OperationContract]
        PermissionCollection GetPermissionCollection(Guid token);

        [OperationContract]
        RecipientCollection GetRecipientCollection(Guid token);

        [OperationContract]
        GroupCollection GetGroupCollection(Guid token);

        [OperationContract]
        User GetLocalUser(Guid token, string username);

        [OperationContract]
        ManagedProjectCollection GetManagedProjectCollection(Guid token);

        [OperationContract]
        SharedProjectCollection GetSharedProjectCollection(Guid token);

        [OperationContract]
        ManagedProject GetManagedProject(Guid token, Guid projectId, bool load);

        [OperationContract]
        ManagedProject GetSharedProject(Guid token, Guid sharedProjectId, bool load);

        [OperationContract]
        ActivityCollection GetActivityCollection(Guid token, Guid projectId);

        [OperationContract]
        BatchCollection GetBatchCollection(Guid token, Guid projectId);

        [OperationContract]
        Guid[] GetBatchIds(Guid token, Guid projectId);

        [OperationContract]
        BatchSnapshot[] GetBatchSnapshots(Guid token, Guid projectId);

        [OperationContract]
        ManagedBatch GetManagedBatch(Guid token, Guid projectId, Guid batchId);

        [OperationContract(IsOneWay = true)]
        void CommitProjectStats(Guid token, Guid projectId);

        [OperationContract(IsOneWay = true)]
        void UpdateManagedProjects(Guid token);

        [OperationContract(IsOneWay = true)]
        void UpdateSharedProjects(Guid token);

        [OperationContract(IsOneWay = true)]
        void UnzipManagedProjects(Guid token, string zipFilePath, string targetPath);

        [OperationContract(IsOneWay = true)]
        void UnzipSharedProjects(Guid token, string zipFilePath, string targetPath);

        [OperationContract]
        string[] ListContentDir(Guid token, string dirPath);

        /// <summary>
        /// WCF does not allow two operations with the same name in one contract. For each overload
        /// set, at most one method keeps its C# name, and the others get a distinct wire name
        /// through Name.
        /// </summary>
        [OperationContract(Name = "ListContentDirSearchPattern")]
        string[] ListContentDir(Guid token, string dirPath, string searchPattern);

        [OperationContract(IsOneWay = true)]
        void DeleteFile(Guid token, string path);

        [OperationContract]
        bool CanUnlockBatch(Guid token, Guid batchId);

        [OperationContract]
        bool CanLockBatch(Guid token, Guid batchId);

        /// <summary>
        /// The batch is serialized into the request, so changes the server makes to it while
        /// locking do not reach the caller's object; only the bool comes back.
        /// </summary>
        [OperationContract]
        bool TryLockBatch(Guid token, ManagedBatch batch);

        [OperationContract]
        bool TryUnlockBatch(Guid token, ManagedBatch batch, bool force);

        /// <summary>
        /// Differs from TryLockBatch above only by the extra projectId, and is exposed as a
        /// separate operation named TryLockBatchBlind.
        /// </summary>
        [OperationContract(Name = "TryLockBatchBlind")]
        bool TryLockBatch(Guid token, Guid projectId, ManagedBatch batch);

        [OperationContract(Name = "TryUnlockBatchBlind")]
        bool TryUnlockBatch(Guid token, Guid projectId, ManagedBatch batch, bool force);

        [OperationContract(IsOneWay = true)]
        void WriteCounter(Guid token, ManagedProject project, string name, int counter);

        [OperationContract(Name = "ReadCounterByProject")]
        int ReadCounter(Guid token, ManagedProject project, string type, IndexingType indexingType);

        /// <summary>
        /// The out date returns in the reply message together with the int result. Because a
        /// one-way operation must be void and cannot have out parameters, this overload has to wait
        /// for a reply.
        /// </summary>
        [OperationContract(Name = "ReadCounterAndDateByProject")]
        int ReadCounter(Guid token, ManagedProject project, string type, out string date, IndexingType indexingType);

        [OperationContract(IsOneWay = true)]
        void IncrementCounter(Guid token, ManagedProject project, ItemType type, string name);

        [OperationContract(IsOneWay = true)]
        void WriteCounters(Guid token, ManagedProject project);

        [OperationContract(IsOneWay = true)]
        void WriteSettingsCounters(Guid token, ManagedProject project);

        [OperationContract]
        ManagedBatch CreateManagedBatch(Guid token, string batchName, Guid projectId, Guid batchId);

        [OperationContract(IsOneWay = true)]
        void CreateManagedProject(Guid token, ManagedProject template);

        [OperationContract(IsOneWay = true)]
        void CreateSharedProject(Guid token, ManagedProject template);

        [OperationContract]
        bool CanUnlockProject(Guid token, Guid projectId);

        [OperationContract]
        bool CanLockProject(Guid token, Guid projectId, bool exclusive);

        [OperationContract]
        bool TryLockManagedProject(Guid token, ManagedProject project, bool exclusive);

        [OperationContract]
        bool TryUnlockManagedProject(Guid token, ManagedProject project, bool force);

        [OperationContract]
        bool TryUnlockAllManagedProjects(Guid token, bool force);

        [OperationContract]
        bool TryLockSharedProject(Guid token, ManagedProject project, bool exclusive);

        [OperationContract]
        bool TryUnlockSharedProject(Guid token, ManagedProject project, bool force);

        [OperationContract]
        bool TryUnlockAllSharedProjects(Guid token, bool force);

        [OperationContract(IsOneWay = true)]
        void SetManagedProjectError(Guid token, Guid projectId, string error);

        [OperationContract(IsOneWay = true)]
        void SetSharedProjectError(Guid token, Guid projectId, string error);

        /// <summary>
        /// The default false for delete applies only to C# callers compiled against this interface;
        /// the message always carries an explicit value.
        /// </summary>
        [OperationContract]
        string GetManagedProjectError(Guid token, Guid projectId, bool delete = false);

        [OperationContract]
        string GetSharedProjectError(Guid token, Guid projectId, bool delete = false);

        [OperationContract]
        Guid GetClientId(Guid token);

        [OperationContract(IsOneWay = true)]
        void SetClientId(Guid token, bool reset);

        [OperationContract(IsOneWay = true)]
        void SaveManagedBatchState(Guid token, ManagedBatch managedBatch); 

        [OperationContract]
        ContentState LoadManagedBatchState(Guid token, ManagedBatch managedBatch);

        [OperationContract(IsOneWay = true)]
        void UpdateManagedBatch(Guid token, ManagedBatch managedBatch);

        /// <summary>
        /// This overload and UpdateManagedBatchIndex below share status, userId and comment. They
        /// differ at the end: a nextActivity flag here, against an activity name and a sequenced
        /// flag there.
        /// </summary>
        [OperationContract(Name = "UpdateManagedBatchNext", IsOneWay = true)]
        void UpdateManagedBatch(Guid token, ManagedBatch managedBatch, ActivityStatus status, Guid userId, string comment, bool nextActivity);

        [OperationContract(Name = "UpdateManagedBatchIndex", IsOneWay = true)]
        void UpdateManagedBatch(Guid token, ManagedBatch managedBatch, ActivityStatus status, Guid userId, string comment, string activity, bool sequenced);

        [OperationContract(IsOneWay = true)]
        void UpdateManagedBatchStats(Guid token, ManagedBatch managedBatch, int completionMax, int completionValue);

        [OperationContract]
        string GetFingerPrint(Guid token, string filePath);

        [OperationContract]
        long GetFileDateTime(Guid token, string filePath);

        [OperationContract(IsOneWay = true)]
        void DeleteManagedBatch(Guid token, Guid batchId);

        [OperationContract(IsOneWay = true)]
        void DeleteManagedProject(Guid token, Guid projectId);

        [OperationContract(IsOneWay = true)]
        void DeleteSharedProject(Guid token, Guid sharedProjectId);

    }
}
