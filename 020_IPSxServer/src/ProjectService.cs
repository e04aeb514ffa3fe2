/*
 * Serves each WCF client session by forwarding project, batch, user, counter, file and transfer
 * calls to a ProjectManagerService built from locally loaded settings, and registers the host
 * process as a Windows service. When WCF creates an instance for a session, the constructor
 * records the caller's address and port for log lines and hooks the session's Closed and Faulted
 * events. Login ties the session to a user through a named InterprocessCounter that is switched on
 * there and switched off when the session closes or faults, or when a different user logs in on
 * it. Nearly every other operation passes the caller's token straight through; only Logout and the
 * projectId overloads of the batch lock methods add logging. The installer class sets the service
 * to start manually under LocalSystem. On Commit it prepares the event source, permissions, log
 * policy and recovery options, then starts the service.
 */
using IPSxCore;
using CyvaTixApi;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.Security;
using System.Security.Principal;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceProcess;

namespace IPSxServer
{
    /// <summary>
    /// PerSession gives each client channel its own instance, so _token, clientIp and the counter
    /// hold one session's state and are never shared between clients.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession)]
    public class ProjectService : IProjectServiceHttp, IProjectServiceMtom
    {
        /// <summary>
        /// The delegate behind every operation, taken from a ManagedProjectLocalService whose
        /// configuration has already been loaded from local settings.
        /// </summary>
        private readonly ProjectManagerService projectManagerService;
        /// <summary>
        /// Text of the form "address:port", used as the prefix of this session's log lines.
        /// </summary>
        private readonly string clientIp;
        /// <summary>
        /// Created per session but left unnamed until Login calls Init; Closed, Faulted and a
        /// change of user call SetOff.
        /// </summary>
        private readonly InterprocessCounter _connectionCounter;
        /// <summary>
        /// Id of the user who last logged in on this session; it stays Guid.Empty until a Login
        /// finds its user.
        /// </summary>
        private Guid _token;

        /// <summary>
        /// Runs when WCF builds the instance for a new session, so OperationContext.Current refers
        /// to that session's first call.
        /// </summary>
        public ProjectService()
        {
            // The event source is created only when missing, so only the first instance on a
            // machine writes the "Log created" entry.
            if (!EventLog.SourceExists(ProjectServer.Name))
                {
                    EventLog.CreateEventSource(ProjectServer.Name, "Application");
                    EventLog.WriteEntry(ProjectServer.Name, "Log created server http", EventLogEntryType.Information);
                }

            // LoadLocalSettings runs before the service is stored, so every forwarded call sees
            // the loaded configuration.
            var managedProjectLocalService = new ManagedProjectLocalService();
            managedProjectLocalService.ProjectManagerService.CurrentConfiguration.LoadLocalSettings();
            projectManagerService = managedProjectLocalService.ProjectManagerService;
            var context = OperationContext.Current;
            // The remote endpoint property supplies the client's address and port, which are kept
            // only for logging.
            var endpoint = context.IncomingMessageProperties[RemoteEndpointMessageProperty.Name] as RemoteEndpointMessageProperty;
            clientIp = String.Format("{0}:{1}", endpoint.Address, endpoint.Port);
            Log.TraceInformation("ProjectService created for {0}", clientIp);
            // Both events are handled so the counter is switched off whether the session ends
            // normally or faults.
            context.InstanceContext.Faulted += InstanceContext_Faulted;
            context.InstanceContext.Closed += InstanceContext_Closed;
            _connectionCounter = new InterprocessCounter();
        }

        /// <summary>
        /// Fires when the session closes normally; it calls SetOff on the counter that the last
        /// Login switched on.
        /// </summary>
        private void InstanceContext_Closed(object sender, EventArgs e)
        {
            Log.TraceInformation("Closed!");
            _connectionCounter.SetOff();
        }

        /// <summary>
        /// Besides SetOff, this logs the stack of the thread raising the event so the fault's path
        /// shows in the trace.
        /// </summary>
        private void InstanceContext_Faulted(object sender, EventArgs e)
        {
            Log.TraceInformation("Faulted!");
            Log.TraceInformation(Environment.StackTrace);
            _connectionCounter.SetOff();
        }

        /// <summary>
        /// Runs only when the garbage collector finalizes the instance, which can be well after the
        /// session ended; it only logs.
        /// </summary>
        ~ProjectService()
        {
            Log.TraceInformation("{0}: ServiceHost destroyed.", clientIp);
        }

        public void HttpPing()
        {
            projectManagerService.HttpPing();
        }

        /// <summary>
        /// Returns (null, null) when the user name is unknown, and in that case _token and the
        /// counter stay unchanged. For a known user, the counter's name is built from the user's
        /// Id, so sessions of the same user Init the same name. If this session had already logged
        /// in as a different user, that user's counter is switched off first. A repeated Login by
        /// the same user skips SetOff and just calls Init and SetOn again.
        /// </summary>
        public (string salt, string hash) Login(string username)
        {
            Log.TraceInformation("{0}: {1} login", clientIp, username);
            var user = projectManagerService.CurrentConfiguration.FindUser(username, "");
            if(user == null)
                return (null, null);
            if(_token != Guid.Empty && user.Id != _token)
            {
                _connectionCounter.SetOff();
            }
            _connectionCounter.Init("Global\\" + SystemVariables.AssemblyName + "-NetworkStatus:" + user.Id.ToString());
            _connectionCounter.SetOn();
            _token = user.Id;
            // The salt and hash come from projectManagerService; this method adds only the counter
            // bookkeeping and the log line.
            return projectManagerService.Login(username);
        }

        /// <summary>
        /// A plain forward; unlike Login it neither reads nor changes _token or the counter.
        /// </summary>
        public  User Authenticate(string username, string authenticationToken)
        {
            return projectManagerService.Authenticate(username, authenticationToken);
        }

        /// <summary>
        /// The user lookup serves only the log line, with "UNKNOWN" when the token matches no user.
        /// The counter stays on until the session closes, faults or logs in as another user.
        /// </summary>
        public void Logout(Guid token)
        {
            var user = projectManagerService.CurrentConfiguration.FindUser(token);
            Log.TraceInformation("{0}: {1} logout", clientIp, user == null ? "UNKNOWN" : user.Name);
            projectManagerService.Logout(token);
        }

        /// <summary>
        /// From here on, most operations forward their arguments and return value unchanged, so
        /// access checks on the token happen inside projectManagerService.
        /// </summary>
        public BatchCollection GetBatchCollection(Guid token, Guid projectId)
        {
            return projectManagerService.GetBatchCollection(token, projectId);
        }

        public Guid[] GetBatchIds(Guid token, Guid projectId)
        {
            return projectManagerService.GetBatchIds(token, projectId);
        }

        public BatchSnapshot[] GetBatchSnapshots(Guid token, Guid projectId)
        {
            return projectManagerService.GetBatchSnapshots(token, projectId);
        }

        public ActivityCollection GetActivityCollection(Guid token, Guid projectId)
        {
            return projectManagerService.GetActivityCollection(token, projectId);
        }

        public ManagedProjectCollection GetManagedProjectCollection(Guid token)
        {
            return projectManagerService.GetManagedProjectCollection(token);
        }

        public SharedProjectCollection GetSharedProjectCollection(Guid token)
        {
            return projectManagerService.GetSharedProjectCollection(token);
        }

        public  List<ManagedProjectTO> GetManagedProjectTable(Guid token)
        {
            return projectManagerService.GetManagedProjectTable(token);
        }

        public  List<ManagedProjectTO> GetSharedProjectTable(Guid token)
        {
            return projectManagerService.GetSharedProjectTable(token);
        }

        /// <summary>
        /// The load flag goes unchanged to projectManagerService.GetManagedProject.
        /// </summary>
        public ManagedProject GetManagedProject(Guid token, Guid projectId, bool load)
        {
            return projectManagerService.GetManagedProject(token, projectId, load);
        }

        public ManagedProject GetSharedProject(Guid token, Guid projectId, bool load)
        {
            return projectManagerService.GetSharedProject(token, projectId, load);
        }

        public void CommitProjectStats(Guid token, Guid projectId)
        {
            projectManagerService.CommitProjectStats(token, projectId);
        }

        public void CreateManagedProject(Guid token, ManagedProject template)
        {
            projectManagerService.CreateManagedProject(token, template);
        }

        public void CreateSharedProject(Guid token, ManagedProject template)
        {
            projectManagerService.CreateSharedProject(token, template);
        }

        public void UpdateManagedProjects(Guid token)
        {
            projectManagerService.UpdateManagedProjects(token);
        }

        public void UpdateSharedProjects(Guid token)
        {
            projectManagerService.UpdateSharedProjects(token);
        }

        public void UnzipManagedProjects(Guid token, string zipFilePath, string targetPath)
        {
            projectManagerService.UnzipManagedProjects(token, zipFilePath, targetPath);
        }

        public void UnzipSharedProjects(Guid token, string zipFilePath, string targetPath)
        {
            projectManagerService.UnzipSharedProjects(token, zipFilePath, targetPath);
        }

        public void SetManagedProjectError(Guid token, Guid projectId, string error)
        {
            projectManagerService.SetManagedProjectError(token, projectId, error);
        }

        public void SetSharedProjectError(Guid token, Guid projectId, string error)
        {
            projectManagerService.SetSharedProjectError(token, projectId, error);
        }

        /// <summary>
        /// The delete flag defaults to false and is forwarded as given.
        /// </summary>
        public string GetManagedProjectError(Guid token, Guid projectId, bool delete = false)
        {
            return projectManagerService.GetManagedProjectError(token, projectId, delete);
        }

        public string GetSharedProjectError(Guid token, Guid projectId, bool delete = false)
        {
            return projectManagerService.GetSharedProjectError(token, projectId, delete);
        }

        public void SetClientId(Guid token, bool reset)
        {
            projectManagerService.SetClientId(token, reset);
        }

        public Guid GetClientId(Guid token)
        {
            return projectManagerService.GetClientId(token);
        }

        /// <summary>
        /// The exclusive flag is forwarded unchanged; TryLockSharedProject and CanLockProject take
        /// the same flag.
        /// </summary>
        public bool TryLockManagedProject(Guid token, ManagedProject project, bool exclusive)
        {
            return projectManagerService.TryLockManagedProject(token, project, exclusive);
        }

        /// <summary>
        /// force is forwarded with the same meaning as in the other TryUnlock methods.
        /// </summary>
        public bool TryUnlockManagedProject(Guid token, ManagedProject project, bool force)
        {
            return projectManagerService.TryUnlockManagedProject(token, project, force);
        }

        public bool TryUnlockAllManagedProjects(Guid token, bool force)
        {
            return projectManagerService.TryUnlockAllManagedProjects(token, force);
        }

        public bool TryLockSharedProject(Guid token, ManagedProject project, bool exclusive)
        {
            return projectManagerService.TryLockSharedProject(token, project, exclusive);
        }

        public bool TryUnlockSharedProject(Guid token, ManagedProject project, bool force)
        {
            return projectManagerService.TryUnlockSharedProject(token, project, force);
        }

        public bool TryUnlockAllSharedProjects(Guid token, bool force)
        {
            return projectManagerService.TryUnlockAllSharedProjects(token, force);
        }

        public bool CanUnlockProject(Guid token, Guid projectId)
        {
            return projectManagerService.CanUnlockProject(token, projectId);
        }

        public bool CanLockProject(Guid token, Guid projectId, bool exclusive)
        {
            return projectManagerService.CanLockProject(token, projectId, exclusive);
        }

        public ManagedBatch CreateManagedBatch(Guid token, string batchName, Guid projectId, Guid batchId)
        {
            return projectManagerService.CreateManagedBatch(token, batchName, projectId, batchId);
        }

        public void DeleteManagedBatch(Guid token, Guid batchId)
        {
            projectManagerService.DeleteManagedBatch(token, batchId);
        }

        public void DeleteManagedProject(Guid token, Guid projectId)
        {
            projectManagerService.DeleteManagedProject(token, projectId);
        }

        public void DeleteSharedProject(Guid token, Guid sharedProjectId)
        {
            projectManagerService.DeleteSharedProject(token, sharedProjectId);
        }

        public void SaveManagedBatchState(Guid token, ManagedBatch batch)
        {
            projectManagerService.SaveManagedBatchState(token, batch);
        }

        public ContentState LoadManagedBatchState(Guid token, ManagedBatch batch)
        {
            return projectManagerService.LoadManagedBatchState(token, batch);
        }

        public void UpdateManagedBatch(Guid token, ManagedBatch managedBatch)
        {
            projectManagerService.UpdateManagedBatch(token, managedBatch);
        }

        /// <summary>
        /// This overload takes a nextActivity flag, while the next one takes an activity name and a
        /// sequenced flag; both pass the status, user Id and comment through.
        /// </summary>
        public void UpdateManagedBatch(Guid token, ManagedBatch managedBatch, ActivityStatus status, Guid userId, string comment, bool nextActivity)
        {
            projectManagerService.UpdateManagedBatch(token, managedBatch, status, userId, comment, nextActivity);
        }

        public void UpdateManagedBatch(Guid token, ManagedBatch managedBatch, ActivityStatus status, Guid userId, string comment, string activity, bool sequenced)
        {
            projectManagerService.UpdateManagedBatch(token, managedBatch, status, userId, comment, activity, sequenced);
        }

        /// <summary>
        /// completionMax and completionValue are forwarded as given; this wrapper does not check
        /// their range.
        /// </summary>
        public void UpdateManagedBatchStats(Guid token, ManagedBatch managedBatch, int completionMax, int completionValue)
        {
            projectManagerService.UpdateManagedBatchStats(token, managedBatch, completionMax, completionValue);
        }

        public UserCollection GetUserCollection(Guid token)
        {
            return projectManagerService.GetUserCollection(token);
        }

        public User GetLocalUser(Guid token, string username)
        {
            return projectManagerService.GetLocalUser(token, username);
        }

        public GroupCollection GetGroupCollection(Guid token)
        {
            return projectManagerService.GetGroupCollection(token);
        }

        public PermissionCollection GetPermissionCollection(Guid token)
        {
            return projectManagerService.GetPermissionCollection(token);
        }

        public RecipientCollection GetRecipientCollection(Guid token)
        {
            return projectManagerService.GetRecipientCollection(token);
        }

        public string[] ListContentDir(Guid token, string directoryPath)
        {
            return projectManagerService.ListContentDir(token, directoryPath);
        }

        public void DeleteFile(Guid token, string path)
        {
            projectManagerService.DeleteFile(token, path);
        }

        /// <summary>
        /// Same as the two-argument ListContentDir but with a search pattern passed through.
        /// </summary>
        public string[] ListContentDir(Guid token, string directoryPath, string searchPattern)
        {
            return projectManagerService.ListContentDir(token, directoryPath, searchPattern);
        }

        /// <summary>
        /// Unlike the overload that takes a projectId, this one logs nothing on failure.
        /// </summary>
        public bool TryLockBatch(Guid token, ManagedBatch batch)
        {
            return projectManagerService.TryLockBatch(token, batch);
        }

        public bool TryUnlockBatch(Guid token, ManagedBatch batch, bool force)
        {
            return projectManagerService.TryUnlockBatch(token, batch, force);
        }

        /// <summary>
        /// The lock is attempted before the user lookup, so the lookup only feeds the failure log
        /// line, which uses "UNKNOW" when the token matches no user.
        /// </summary>
        public bool TryLockBatch(Guid token, Guid projectId, ManagedBatch batch)
        {
            var result = projectManagerService.TryLockBatch(token, projectId, batch);
            var user = projectManagerService.CurrentConfiguration.FindUser(token);
            if (!result) {
                    Log.TraceInformation("{0}: locking by {1} failed", batch.Name, user == null ? "UNKNOW" : user.Name);
                }
            return result;
        }

        /// <summary>
        /// Mirrors the projectId TryLockBatch: it forwards force, logs only when the unlock returns
        /// false and returns the result unchanged.
        /// </summary>
        public bool TryUnlockBatch(Guid token, Guid projectId, ManagedBatch batch, bool force)
        {
            var result = projectManagerService.TryUnlockBatch(token, projectId, batch, force);
            var user = projectManagerService.CurrentConfiguration.FindUser(token);
            if (!result) {
                    Log.TraceInformation("{0}: unlocking by {1} failed", batch.Name, user == null ? "UNKNOW" : user.Name);
                }
            return result;
        }

        public bool CanUnlockBatch(Guid token, Guid batchId)
        {
            return projectManagerService.CanUnlockBatch(token, batchId);
        }

        public bool CanLockBatch(Guid token, Guid batchId)
        {
            return projectManagerService.CanLockBatch(token, batchId);
        }

        public ManagedBatch GetManagedBatch(Guid token, Guid projectId, Guid batchId)
        {
            return projectManagerService.GetManagedBatch(token, projectId, batchId);
        }

        public string GetFingerPrint(Guid token, string filePath)
        {
            return projectManagerService.GetFingerPrint(token, filePath);
        }

        /// <summary>
        /// The file time comes back as a long from projectManagerService; this wrapper does not
        /// convert it.
        /// </summary>
        public long GetFileDateTime(Guid token, string filePath)
        {
            return projectManagerService.GetFileDateTime(token, filePath);
        }

        public void WriteCounter(Guid token, ManagedProject project, string name, int counter)
        {
            projectManagerService.WriteCounter(token, project, name, counter);
        }

        /// <summary>
        /// Two ReadCounter overloads exist; the one below also returns the counter's date through
        /// its out parameter.
        /// </summary>
        public int ReadCounter(Guid token, ManagedProject project, string type, IndexingType indexingType)
        {
            return projectManagerService.ReadCounter(token, project, type, indexingType);
        }

        public int ReadCounter(Guid token, ManagedProject project, string type, out string date, IndexingType indexingType)
        {
            return projectManagerService.ReadCounter(token, project, type, out date, indexingType);
        }

        /// <summary>
        /// ItemType and name are forwarded unchanged to projectManagerService.IncrementCounter.
        /// </summary>
        public void IncrementCounter(Guid token, ManagedProject project, ItemType type, string name)
        {
            projectManagerService.IncrementCounter(token, project, type, name);
        }

        public void WriteCounters(Guid token, ManagedProject project)
        {
            projectManagerService.WriteCounters(token, project);
        }

        public void WriteSettingsCounters(Guid token, ManagedProject project)
        {
            projectManagerService.WriteSettingsCounters(token, project);
        }

        // MTOM SERVICE
        public void MtomPing()
        {
            // From here on the methods belong to the MTOM contract and, except for the ping, take
            // no token.
            projectManagerService.MtomPing();
        }

        public void InitTransfer()
        {
        }
        /// <summary>
        /// Begin/End pair in the asynchronous pattern: the IAsyncResult from BeginDownload must go
        /// to EndDownload on the same projectManagerService, which the per-session instance
        /// provides.
        /// </summary>
        public IAsyncResult BeginDownload(DownloadParameters parameters, AsyncCallback callback, object state)
        {
            return projectManagerService.BeginDownload(parameters, callback, state);
        }
        /// <summary>
        /// Synchronous form of the same download, returning the data directly.
        /// </summary>
        public DownloadData Download(DownloadParameters parameters)
        {
            return projectManagerService.Download(parameters);
        }
        public DownloadData EndDownload(IAsyncResult asyncResult)
        {
            return projectManagerService.EndDownload(asyncResult);
        }
        /// <summary>
        /// Begin/End pair for uploads, matched the same way as the download pair.
        /// </summary>
        public IAsyncResult BeginUpload(UploadData data, AsyncCallback callback, object state)
        {
            return projectManagerService.BeginUpload(data, callback, state);
        }
        /// <summary>
        /// Synchronous form of the upload.
        /// </summary>
        public void Upload(UploadData data)
        {
            projectManagerService.Upload(data);
        }
        public void EndUpload(IAsyncResult asyncResult)
        {
            projectManagerService.EndUpload(asyncResult);
        }
        public void EndTransfer()
        {
        }
        // MTOM SERVICE
    }

    /// <summary>
    /// RunInstaller(true) lets installer tools such as installutil find and run this class.
    /// </summary>
    [RunInstaller(true)]
    public class ProjectServerInstaller : Installer
    {
        private IContainer components;
        private ServiceProcessInstaller serviceProcessInstaller1;
        private ServiceInstaller serviceInstaller1;

        public ProjectServerInstaller()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs after installation succeeded. The event source is ensured first because the
        /// warnings further down are written to it.
        /// </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand)]
        public override void Commit(IDictionary savedState)
        {
            base.Commit(savedState);
            if (!EventLog.SourceExists(ProjectServer.Name))
                {
                    EventLog.CreateEventSource(ProjectServer.Name, "Application");
                    EventLog.WriteEntry(ProjectServer.Name, "Log created", EventLogEntryType.Information);
                }

            // Grants the world SID access to the LocalProjects and Temp folders and to the service
            // itself, so any local account can use them.
            ServiceInstallHelper.SetFolderPermissions(ProjectServer.Name, "LocalProjects", WellKnownSidType.WorldSid, true);
            ServiceInstallHelper.SetFolderPermissions(ProjectServer.Name, "Temp", WellKnownSidType.WorldSid, true);
            ServiceInstallHelper.SetServicePermissions(ProjectServer.Name, WellKnownSidType.WorldSid);


            // Failure to change the Application log's overflow policy is only logged as a warning
            // and does not stop the commit.
            try {
                var log = new EventLog("Application");
                if(log.OverflowAction != OverflowAction.OverwriteAsNeeded) {
                        // With OverwriteAsNeeded the retention-days argument is ignored, so 0 is
                        // passed.
                        log.ModifyOverflowPolicy(OverflowAction.OverwriteAsNeeded, 0);
                    }
            }
            catch(Exception e) {
                    EventLog.WriteEntry(ProjectServer.Name, "Unable to change log overflow policy (" + e.Message + ")", EventLogEntryType.Warning);
                }

            // Recovery options are handled like the log policy: a failure becomes a warning and
            // the commit goes on.
            try
            {
                ServiceInstallHelper.SetRecoveryOptions(ProjectServer.Name);
            }
            catch(Exception e)
            {
                EventLog.WriteEntry(ProjectServer.Name, "Unable to change recovery options (" + e.Message + ")", EventLogEntryType.Warning);
            }

            // Starting the service has no catch, so a failed Start makes Commit throw; the finally
            // block still closes the controller. Start does not wait for the service to reach
            // Running.
            ServiceController serviceController = null;
            try {
                serviceController = new ServiceController(ProjectServer.Name);
                if (serviceController.Status != ServiceControllerStatus.Running)
                    serviceController.Start();
            }
            finally {
                serviceController.Close();
            }
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand)]
        public override void Uninstall(IDictionary savedState)
        {
            // The base uninstall runs first; the event source is then removed only if it exists,
            // after a last "Log removed" entry.
            base.Uninstall(savedState);
            if (!EventLog.SourceExists(ProjectServer.Name))
            {
                return;
            }
            EventLog.WriteEntry(ProjectServer.Name, "Log removed", EventLogEntryType.Information);
            EventLog.DeleteEventSource(ProjectServer.Name);
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand)]
        public override void Install(IDictionary stateSaver)
        {
            // Adds nothing to the base install; the work done after installation is in Commit.
            base.Install(stateSaver);
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand)]
        public override void Rollback(IDictionary savedState)
        {
            // Defers to the base rollback only; Commit's changes are not undone here.
            base.Rollback(savedState);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the component container only when called from Dispose and the container
            // exists.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The account is LocalSystem, so no user name or password is set. The service takes its
        /// name and description from ProjectServer and must be started manually, although Commit
        /// starts it once. The process installer is added before the service installer.
        /// </summary>
        private void InitializeComponent()
        {
            this.serviceProcessInstaller1 = new System.ServiceProcess.ServiceProcessInstaller();
            this.serviceInstaller1 = new System.ServiceProcess.ServiceInstaller();
            // 
            // serviceProcessInstaller1
            // 
            this.serviceProcessInstaller1.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.serviceProcessInstaller1.Password = null;
            this.serviceProcessInstaller1.Username = null;
            // 
            // serviceInstaller1
            // 
            this.serviceInstaller1.ServiceName = ProjectServer.Name;
            this.serviceInstaller1.Description = ProjectServer.Description;
            this.serviceInstaller1.StartType = System.ServiceProcess.ServiceStartMode.Manual;
            // 
            // ProjectServerInstaller
            // 
            this.Installers.AddRange(new Installer[] {
                this.serviceProcessInstaller1,
                this.serviceInstaller1});
        }
    }
}
