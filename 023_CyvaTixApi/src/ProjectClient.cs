namespace CyvaTixApi
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Threading;
    using System.Threading.Tasks;
    using IPSxCore;

    /// <summary>
    /// Client of a project server: the HTTP endpoint (lists, locks, batch states) and the MTOM
    /// endpoint (file transfers) at http(s)://host:port/ProjectService/http and .../mtom. Every
    /// call after Login carries the session token. The tasks it gives are not started: the caller
    /// runs them (RunSynchronously, or Start after its continuations).
    /// </summary>
    public class ProjectClient
    {
        /// <summary>Buffer size of file copies.</summary>
        public const int BlockSize = 65536;

        private readonly string address;
        private readonly bool useSsl;
        private ChannelFactory<IProjectServiceHttp> httpFactory;
        private ChannelFactory<IProjectServiceMtom> mtomFactory;
        private ProjectManager configuration;

        public ProjectClient(string address, bool useSsl)
        {
            this.address = address;
            this.useSsl = useSsl;
        }

        /// <summary>A client of this machine's repository: the calls go to the service in-process.</summary>
        public ProjectClient(ProjectManagerService localService)
        {
            isLocal = true;
            Http = localService;
            Mtom = localService;
            configuration = localService.CurrentConfiguration;
        }

        private readonly bool isLocal;

        protected IProjectServiceHttp Http { get; private set; }

        protected IProjectServiceMtom Mtom { get; private set; }

        private Guid token;

        /// <summary>The session token: the logged-in user's id; on this machine's repository, the user the program runs as.</summary>
        public Guid Token
        {
            get => isLocal ? ProjectManager.CurrentUser?.Id ?? Guid.Empty : token;
            private set => token = value;
        }

        public CancellationTokenSource CancellationTokenSource { get; set; } = new CancellationTokenSource();

        private string BaseUri => (useSsl ? "https://" : "http://") + address + "/ProjectService/";

        public bool Open()
        {
            if (isLocal)
                return true;
            try
            {
                var security = useSsl ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None;
                var http = new BasicHttpBinding(security) { MaxReceivedMessageSize = int.MaxValue };
                var mtom = new CustomBinding(new BasicHttpBinding(security)
                {
                    MessageEncoding = WSMessageEncoding.Mtom,
                    TransferMode = TransferMode.Streamed,
                    MaxReceivedMessageSize = long.MaxValue,
                });
                // Mono's binding keeps the default reader quotas on MTOM, which stop a file past 6 KB (its base64 past 8 KB).
                mtom.Elements.Find<MtomMessageEncodingBindingElement>().ReaderQuotas.MaxStringContentLength = int.MaxValue;
                httpFactory = new ChannelFactory<IProjectServiceHttp>(http, new EndpointAddress(BaseUri + "http"));
                mtomFactory = new ChannelFactory<IProjectServiceMtom>(mtom, new EndpointAddress(BaseUri + "mtom"));
                // HTTP channels carry no session under Mono: the contracts' SessionMode.Required is relaxed on the endpoints.
                httpFactory.Endpoint.Contract.SessionMode = SessionMode.Allowed;
                mtomFactory.Endpoint.Contract.SessionMode = SessionMode.Allowed;
                Http = httpFactory.CreateChannel();
                Mtom = mtomFactory.CreateChannel();
                return true;
            }
            catch (Exception ex)
            {
                Log.TraceException(ex);
                return false;
            }
        }

        /// <summary>Keeps the local configuration the transfers mirror the server's files into.</summary>
        public void Init(ProjectManager configuration)
        {
            this.configuration = configuration;
        }

        public void Close(bool abort)
        {
            foreach (ICommunicationObject factory in new ICommunicationObject[] { httpFactory, mtomFactory })
            {
                if (factory == null)
                    continue;
                if (abort)
                    factory.Abort();
                else
                    factory.Close();
            }
            httpFactory = null;
            mtomFactory = null;
        }

        public void Ping() => Http.HttpPing();

        /// <summary>
        /// Asks the server for the account salt and a nonce, answers with a token made from the
        /// shared secret, and keeps the user's id as the session token.
        /// </summary>
        public User Login(string username, string password, bool interactive = true) =>
            Login(username, salt => Crypto.GenerateSharedPassword(password, salt));

        /// <summary>A remote user as kept (remote.ipmx): its password is already the shared secret.</summary>
        public User Login(User user) => Login(user.Name, salt => user.Password);

        private User Login(string username, Func<string, string> secretOf)
        {
            var (salt, nonce) = Http.Login(username);
            if (salt == null)
                return null;
            string secret = secretOf(salt);
            User user = Http.Authenticate(username, Crypto.GenerateAuthenticationToken(secret, nonce));
            if (user != null)
                Token = user.Id;
            return user;
        }

        public void Logout()
        {
            Http.Logout(Token);
            Token = Guid.Empty;
        }

        public User GetUser(string username) => Http.GetLocalUser(Token, username);

        public void UpdateManagedBatch(ManagedBatch managedBatch, int completionMax, int completionValue) =>
            Http.UpdateManagedBatchStats(Token, managedBatch, completionMax, completionValue);

        public Task<ManagedBatch> CreateManagedBatch(string batchName, Guid projectId, Guid batchId) =>
            new Task<ManagedBatch>(() => Http.CreateManagedBatch(Token, batchName, projectId, batchId), CancellationTokenSource.Token);

        /// <summary>Its callers (the facade, 007, 022) give the project's id, then the batch's.</summary>
        public ManagedBatch CreateManagedBatchSync(string batchName, Guid projectId, Guid batchId) =>
            Http.CreateManagedBatch(Token, batchName, projectId, batchId);

        public Task CreateManagedProject(ManagedProject template) => new Task(() => Http.CreateManagedProject(Token, template));

        public Task CreateSharedProject(ManagedProject template) => new Task(() => Http.CreateSharedProject(Token, template));

        public Task DeleteManagedBatch(Guid batchId) => new Task(() => Http.DeleteManagedBatch(Token, batchId));

        public Task DeleteManagedProject(Guid projectId) => new Task(() => Http.DeleteManagedProject(Token, projectId));

        public Task DeleteSharedProject(Guid projectId) => new Task(() => Http.DeleteSharedProject(Token, projectId));

        // File transfers. The server's repository and the local one have the same layout:
        // Projects/<id>, SharedProjects/<id>, Batches/<project id>/<batch id>...

        private string LocalRoot => configuration?.RepositoryPath ?? ProjectManager.LocalRepositoryPath;

        /// <summary>Copies one server file to the same place in the local repository; gives its size.</summary>
        private long DownloadFile(string relativePath)
        {
            DownloadData data = Mtom.Download(new DownloadParameters { token = Token, path = relativePath });
            string target = Path.Combine(LocalRoot, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            using (var output = new FileStream(target, FileMode.Create))
            using (data.stream)
                data.stream.CopyTo(output, BlockSize);
            return data.size;
        }

        /// <summary>Copies the server's folder (recursively) into the local repository.</summary>
        private long DownloadFolder(string relativeFolder)
        {
            long size = 0;
            if (isLocal)
                return size;
            foreach (string file in Http.ListContentDir(Token, relativeFolder) ?? new string[0])
            {
                CancellationTokenSource.Token.ThrowIfCancellationRequested();
                size += DownloadFile(Path.Combine(relativeFolder, file));
            }
            return size;
        }

        /// <summary>Sends the local folder's files (recursively) to the same place on the server.</summary>
        private long UploadFolder(string relativeFolder)
        {
            string folder = Path.Combine(LocalRoot, relativeFolder);
            if (isLocal || !Directory.Exists(folder))
                return 0;
            long size = 0;
            foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
            {
                CancellationTokenSource.Token.ThrowIfCancellationRequested();
                string relative = Path.Combine(relativeFolder, file.Substring(folder.Length).TrimStart(Path.DirectorySeparatorChar, '/', '\\'));
                using (var stream = File.OpenRead(file))
                {
                    size += stream.Length;
                    Mtom.Upload(new UploadData(Token, relative, stream));
                }
            }
            return size;
        }

        private static string ProjectFolder(ManagedProject project) =>
            Path.Combine(project.IsShared ? "SharedProjects" : "Projects", project.Id.ToString());

        private static string BatchFolder(Guid projectId, Guid batchId) =>
            Path.Combine("Batches", projectId.ToString(), batchId.ToString());

        public string GetManagedProjectFiles(ManagedProject managedProject) => Path.Combine(LocalRoot, ProjectFolder(managedProject));

        public string GetSharedProjectFiles(ManagedProject managedProject) => Path.Combine(LocalRoot, ProjectFolder(managedProject));

        public string DownloadManagedProjectFiles(ManagedProject managedProject)
        {
            DownloadFolder(ProjectFolder(managedProject));
            return GetManagedProjectFiles(managedProject);
        }

        public string DownloadSharedProjectFiles(ManagedProject sharedProject)
        {
            DownloadFolder(ProjectFolder(sharedProject));
            return GetSharedProjectFiles(sharedProject);
        }

        /// <summary>Downloads the project's files and opens the project definition among them.</summary>
        public Task<Project> GetManagedProject(ManagedProject managedProject) => new Task<Project>(() => LoadProject(DownloadManagedProjectFiles(managedProject)));

        public Task<Project> GetSharedProject(ManagedProject sharedProject) => new Task<Project>(() => LoadProject(DownloadSharedProjectFiles(sharedProject)));

        private ManagedProject openedProject;

        /// <summary>
        /// The project of the managed or shared project last opened (loaded) through this client: its files taken from the
        /// repository (from the server first) into the station's copy (&lt;data&gt;\Projects\&lt;name&gt;), for the caller to load.
        /// </summary>
        public Task<Project> GetProject() => new Task<Project>(() =>
        {
            if (openedProject == null)
                return null;
            string folder = Path.Combine(SystemVariables.GetDataDir(), openedProject.IsShared ? "SharedProjects" : "Projects", openedProject.DisplayName);
            FileIO.CopyFiles(DownloadManagedProjectFiles(openedProject), folder);
            string file = Directory.GetFiles(folder, "*.ipsx").FirstOrDefault();
            return file == null ? null : new Project(null, true) { FilePath = file };
        });

        private Project LoadProject(string folder)
        {
            string file = Directory.GetFiles(folder, "*.ipsx").FirstOrDefault();
            if (file == null)
                return null;
            var project = new Project(null, false);
            project.LoadFrom(file);
            return project;
        }

        /// <summary>Copies the project's folder (when one is given) to its place in the repository and sends it on to the server.</summary>
        public Task PutManagedProject(ManagedProject managedProject, Project project, bool isNew) =>
            new Task(() => { if (project != null) FileIO.CopyFiles(project.Path, GetManagedProjectFiles(managedProject)); UploadFolder(ProjectFolder(managedProject)); });

        public Task PutSharedProject(ManagedProject sharedProject, Project project, bool isNew) =>
            new Task(() => { FileIO.CopyFiles(project.Path, GetSharedProjectFiles(sharedProject)); UploadFolder(ProjectFolder(sharedProject)); });

        /// <summary>Takes the batch's content (from the server first) out of its folder of the repository into rootNode.</summary>
        public Task BatchCheckOutAsync(Guid projectId, Guid batchId, Node rootNode) =>
            new Task(() => { DownloadFolder(BatchFolder(projectId, batchId)); LoadBatch(projectId, batchId, rootNode); });

        /// <summary>Keeps the batch node's content in its folder of the repository (and sends it on to the server).</summary>
        public Task BatchCheckInAsync(ManagedProject managedProject, Node batchNode) =>
            new Task(() => { StoreBatch(managedProject.Id, batchNode); UploadFolder(Path.Combine("Batches", managedProject.Id.ToString())); });

        /// <summary>The file of a batch's tree in its folder (its page images beside it).</summary>
        private string BatchContent(Guid projectId, Guid batchId) => Path.Combine(LocalRoot, BatchFolder(projectId, batchId), "Batch.xml");

        private void LoadBatch(Guid projectId, Guid batchId, Node rootNode)
        {
            string content = BatchContent(projectId, batchId);
            if (File.Exists(content))
                Storage.Load(rootNode, content, true);
        }

        /// <summary>The page images are copied into the batch's folder (they outlive the capture's cache there), then its tree is written.</summary>
        private void StoreBatch(Guid projectId, Node batchNode)
        {
            if (batchNode.Item == null)
                return;
            string content = BatchContent(projectId, batchNode.Id);
            string folder = Path.GetDirectoryName(content);
            Directory.CreateDirectory(folder);
            foreach (var image in batchNode.EnumerateChildren.Select(n => n.Item).OfType<Image>().Where(i => i.PathOnDisk != null && Path.GetDirectoryName(i.PathOnDisk) != folder))
            {
                string kept = Path.Combine(folder, image.Guid + Path.GetExtension(image.PathOnDisk));
                File.Copy(image.PathOnDisk, kept, true);
                image.PathOnDisk = kept;
            }
            Storage.Save(new[] { batchNode }, content);
        }

        public long UploadBatchSync(Guid projectId, Guid batchId) => UploadFolder(BatchFolder(projectId, batchId));

        public long DownloadBatchSync(Guid projectId, Guid batchId) => DownloadFolder(BatchFolder(projectId, batchId));

        public List<ManagedProjectTO> GetManagedProjectTable() => Http.GetManagedProjectTable(Token);

        public List<ManagedProjectTO> GetSharedProjectTable() => Http.GetSharedProjectTable(Token);

        public UserCollection GetUserCollection() => Http.GetUserCollection(Token);

        public PermissionCollection GetPermissionCollection() => Http.GetPermissionCollection(Token);

        public RecipientCollection GetRecipientCollection() => Http.GetRecipientCollection(Token);

        public GroupCollection GetGroupCollection() => Http.GetGroupCollection(Token);

        public ManagedProjectCollection GetManagedProjectCollection() => Http.GetManagedProjectCollection(Token);

        public SharedProjectCollection GetSharedProjectCollection() => Http.GetSharedProjectCollection(Token);

        public ManagedProject GetManagedProject(Guid projectId, bool load) => Opened(Http.GetManagedProject(Token, projectId, load), load);

        public ManagedProject GetSharedProject(Guid sharedProjectId, bool load) => Opened(Http.GetSharedProject(Token, sharedProjectId, load), load);

        private ManagedProject Opened(ManagedProject project, bool load) => load ? openedProject = project : project;

        public ActivityCollection GetActivityCollection(Guid projectId) => Http.GetActivityCollection(Token, projectId);

        public BatchCollection GetBatchCollection(Guid projectId) => Http.GetBatchCollection(Token, projectId);

        public Guid[] GetBatchIds(Guid projectId) => Http.GetBatchIds(Token, projectId);

        public BatchSnapshot[] GetBatchSnapshots(Guid projectId) => Http.GetBatchSnapshots(Token, projectId);

        public ManagedBatch GetManagedBatch(Guid projectId, Guid batchId) => Http.GetManagedBatch(Token, projectId, batchId);

        public void CommitProjectStats(Guid projectId) => Http.CommitProjectStats(Token, projectId);

        public void UpdateManagedProjects() => Http.UpdateManagedProjects(Token);

        public void UpdateSharedProjects() => Http.UpdateSharedProjects(Token);

        public void UnzipManagedProjects(string zipFilePath, string targetPath) => Http.UnzipManagedProjects(Token, zipFilePath, targetPath);

        public void UnzipSharedProjects(string zipFilePath, string targetPath) => Http.UnzipSharedProjects(Token, zipFilePath, targetPath);

        public string[] ListContentDir(string dirPath) => Http.ListContentDir(Token, dirPath);

        public string[] ListContentDir(string dirPath, string searchPattern) => Http.ListContentDir(Token, dirPath, searchPattern);

        public void DeleteFile(string path) => Http.DeleteFile(Token, path);

        public bool CanUnlockBatch(Guid batchId) => Http.CanUnlockBatch(Token, batchId);

        public bool CanLockBatch(Guid batchId) => Http.CanLockBatch(Token, batchId);

        public bool TryLockBatch(ManagedBatch batch) => Http.TryLockBatch(Token, batch);

        public bool TryUnlockBatch(ManagedBatch batch, bool force) => Http.TryUnlockBatch(Token, batch, force);

        public bool TryLockBatch(Guid projectId, ManagedBatch batch) => Http.TryLockBatch(Token, projectId, batch);

        public bool TryUnlockBatch(Guid projectId, ManagedBatch batch, bool force) => Http.TryUnlockBatch(Token, projectId, batch, force);

        public void WriteCounter(ManagedProject project, string name, int counter) => Http.WriteCounter(Token, project, name, counter);

        public int ReadCounter(ManagedProject project, string type, IndexingType indexingType) => Http.ReadCounter(Token, project, type, indexingType);

        public int ReadCounter(ManagedProject project, string type, out string date, IndexingType indexingType) => Http.ReadCounter(Token, project, type, out date, indexingType);

        public void IncrementCounter(ManagedProject project, ItemType type, string name) => Http.IncrementCounter(Token, project, type, name);

        public void WriteCounters(ManagedProject project) => Http.WriteCounters(Token, project);

        public void WriteSettingsCounters(ManagedProject project) => Http.WriteSettingsCounters(Token, project);

        public bool CanUnlockProject(Guid projectId) => Http.CanUnlockProject(Token, projectId);

        public bool CanLockProject(Guid projectId, bool exclusive) => Http.CanLockProject(Token, projectId, exclusive);

        public bool TryLockManagedProject(ManagedProject project, bool exclusive) => Http.TryLockManagedProject(Token, project, exclusive);

        public bool TryUnlockManagedProject(ManagedProject project, bool force) => Http.TryUnlockManagedProject(Token, project, force);

        public bool TryUnlockAllManagedProjects(bool force) => Http.TryUnlockAllManagedProjects(Token, force);

        public bool TryLockSharedProject(ManagedProject project, bool exclusive) => Http.TryLockSharedProject(Token, project, exclusive);

        public bool TryUnlockSharedProject(ManagedProject project, bool force) => Http.TryUnlockSharedProject(Token, project, force);

        public bool TryUnlockAllSharedProjects(bool force) => Http.TryUnlockAllSharedProjects(Token, force);

        public void SetManagedProjectError(Guid projectId, string error) => Http.SetManagedProjectError(Token, projectId, error);

        public void SetSharedProjectError(Guid projectId, string error) => Http.SetSharedProjectError(Token, projectId, error);

        public string GetManagedProjectError(Guid projectId, bool delete = false) => Http.GetManagedProjectError(Token, projectId, delete);

        public string GetSharedProjectError(Guid projectId, bool delete = false) => Http.GetSharedProjectError(Token, projectId, delete);

        public Guid GetClientId() => Http.GetClientId(Token);

        public void SetClientId(bool reset) => Http.SetClientId(Token, reset);

        public void SaveManagedBatchState(ManagedBatch managedBatch) => Http.SaveManagedBatchState(Token, managedBatch);

        public ContentState LoadManagedBatchState(ManagedBatch managedBatch) => Http.LoadManagedBatchState(Token, managedBatch);

        public void UpdateManagedBatch(ManagedBatch managedBatch) => Http.UpdateManagedBatch(Token, managedBatch);

        public void UpdateManagedBatch(ManagedBatch managedBatch, ActivityStatus status, Guid userId, string comment, bool nextActivity) => Http.UpdateManagedBatch(Token, managedBatch, status, userId, comment, nextActivity);

        public void UpdateManagedBatch(ManagedBatch managedBatch, ActivityStatus status, Guid userId, string comment, string activity, bool sequenced) => Http.UpdateManagedBatch(Token, managedBatch, status, userId, comment, activity, sequenced);

        public string GetFingerPrint(string filePath) => Http.GetFingerPrint(Token, filePath);

        public long GetFileDateTime(string filePath) => Http.GetFileDateTime(Token, filePath);
    }
}
