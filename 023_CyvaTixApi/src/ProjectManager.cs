namespace CyvaTixApi
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data.Odbc;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Xml;
    using IPSxCore;
    using WPFLocalizeExtension.Engine;
    using System.Threading;

    /// <summary>
    /// The project repository of this machine or of a project server: its folder, its users,
    /// groups, permissions and recipients (through its AccessControl), its managed and shared
    /// projects (Projects.ipmx, SharedProjects.ipmx) and their batches (Batches/&lt;project&gt;/&lt;batch&gt;.ipmx).
    /// </summary>
    public partial class ProjectManager : HierarchicalData
    {
        private bool readOnly;

        /// <summary>The user logged in on this process.</summary>
        public static User CurrentUser { get; set; }

        /// <summary>Repository of this machine: LocalProjects under the data folder (where 011 and 047 find its batches and logs).</summary>
        public static string LocalRepositoryPath => Path.Combine(SystemVariables.DefaultRepositoryPath, "LocalProjects");

        public string RepositoryPath { get; private set; }

        public AccessControl AccessControl { get; internal set; }

        public UserCollection Users => AccessControl?.Users;
        public GroupCollection Groups => AccessControl?.Groups;
        public PermissionCollection Permissions => AccessControl?.Permissions;
        public RecipientCollection Recipients => AccessControl?.Recipients;

        /// <summary>The user this repository logs in with on the project server.</summary>
        public User RemoteUser => AccessControl?.RemoteUser;

        public DateTime LastUsersWriteTime { get; set; }
        public DateTime LastGroupsWriteTime { get; set; }
        public DateTime LastPermissionsWriteTime { get; set; }
        public DateTime LastRecipientsWriteTime { get; set; }

        /// <summary>ODBC connection string of the batch database; empty keeps batches in files.</summary>
        public string ConnectionString { get; set; }

        public bool UseDb => !string.IsNullOrEmpty(ConnectionString);

        /// <summary>How much the programs working on this repository as its server log.</summary>
        public LogLevel LogLevel { get; set; } = LogLevel.Error;

        public ManagedProjectCollection ManagedProjects { get; } = new ManagedProjectCollection();

        public SharedProjectCollection SharedProjects { get; } = new SharedProjectCollection();

        /// <summary>Names of the current user's permissions.</summary>
        public IEnumerable<string> CurrentPermissions { get => currentPermissions ?? (CurrentUser == null ? new string[0] : GetUserPermissions(CurrentUser)); set => currentPermissions = value; }

        public static ProjectManager Load(string repositoryPath, AccessControl accessControl, bool loadProjects)
        {
            var manager = new ProjectManager { RepositoryPath = repositoryPath };
            Directory.CreateDirectory(repositoryPath);
            accessControl?.Attach(manager);
            manager.LoadLocalSettings();
            if (loadProjects)
            {
                manager.UpdateManagedProjects(true);
                manager.UpdateSharedProjects();
            }
            return manager;
        }

        /// <summary>Reads the repository's own settings: the batch database (Database.txt).</summary>
        public void LoadLocalSettings()
        {
            string dbFile = Path.Combine(RepositoryPath, "Database.txt");
            if (File.Exists(dbFile))
                ConnectionString = File.ReadAllText(dbFile).Trim();
        }

        /// <summary>A copy of the project server's configuration, kept under the local repository's Server folder.</summary>
        public static ProjectManager Download(ProjectManagerRemoteService remoteService)
        {
            var manager = new ProjectManager { RepositoryPath = Path.Combine(LocalRepositoryPath, "Server"), readOnly = true };
            Directory.CreateDirectory(manager.RepositoryPath);
            foreach (var project in remoteService.GetManagedProjectTable())
                manager.ManagedProjects.Add(remoteService.GetManagedProject(project.Id, false));
            foreach (var project in remoteService.GetSharedProjectTable())
                manager.SharedProjects.Add(remoteService.GetSharedProject(project.Id, false));
            return manager;
        }

        /// <summary>Forbids writing the configuration back (a copy of the server's).</summary>
        public void SetReadOnly() => readOnly = true;

        /// <summary>Gives the localized text of a stored error message key, or the text itself.</summary>
        public static string TranslateErrorMessage(string message) =>
            !string.IsNullOrEmpty(message) && Babl.TryGetString(message, out string text) ? text : message;

        /// <summary>The user of the id; the built-in users the background programs run as are found too.</summary>
        public User FindUser(Guid id) => Users?.FirstOrDefault(u => u.Id == id)
            ?? new[] { User.AutomaticUser, User.ServerUser, User.AutoSyncUser }.FirstOrDefault(u => u.Id == id);

        /// <summary>The user of the name (case ignored) and domain (empty: local account).</summary>
        public User FindUser(string name, string domain) =>
            Users?.FirstOrDefault(u => string.Equals(u.Name, string.IsNullOrEmpty(domain) ? name : domain + "\\" + name, StringComparison.InvariantCultureIgnoreCase));

        public Group FindGroup(Guid id) => Groups?.FirstOrDefault(g => g.Id == id);

        /// <summary>A new user of the repository (a null name: a free default name); 011 adds them so.</summary>
        public User AddUser(string name = null, string password = "", UserStatus status = UserStatus.Active, ObservableCollection<Guid> memberships = null) =>
            new User(name, password, status, memberships ?? new ObservableCollection<Guid>(), Users);

        /// <summary>A new group of the repository (a null name: a free default name).</summary>
        public Group AddGroup(string name, string description) => new Group(name, description, Groups);

        /// <summary>Writes the users (users.ipmx) into the folder, where AccessControl.Load reads them.</summary>
        public void SaveUsers(string folder) => WriteFile(Path.Combine(folder, "users.ipmx"), Users.Write);

        public void SaveGroups(string folder) => WriteFile(Path.Combine(folder, "groups.ipmx"), Groups.Write);

        public void SavePermissions(string folder) => WriteFile(Path.Combine(folder, "permissions.ipmx"), Permissions.Write);

        public void SaveRecipients(string folder) => WriteFile(Path.Combine(folder, "recipients.ipmx"), Recipients.Write);

        private static void WriteFile(string file, Action<XmlWriter> write)
        {
            using (var xml = XmlWriter.Create(file, new XmlWriterSettings { Indent = true }))
                write(xml);
        }

        public IEnumerable<Guid> FindGroupMembers(Guid groupId) =>
            Users?.Where(u => u.Memberships.Contains(groupId)).Select(u => u.Id).ToList() ?? new List<Guid>();

        public void SetGroupMembers(Guid groupId, IEnumerable<Guid> members)
        {
            var ids = new HashSet<Guid>(members ?? new Guid[0]);
            foreach (var user in Users ?? Enumerable.Empty<User>())
            {
                if (ids.Contains(user.Id) && !user.Memberships.Contains(groupId))
                    user.Memberships.Add(groupId);
                else if (!ids.Contains(user.Id))
                    user.Memberships.Remove(groupId);
            }
        }

        /// <summary>Ids of the permissions the user has through its groups.</summary>
        public IEnumerable<Guid> FindUserPermissions(Guid userId)
        {
            var user = FindUser(userId);
            if (user == null || Groups == null)
                return new List<Guid>();
            return Groups.Where(g => user.Memberships.Contains(g.Id)).SelectMany(g => g.Permissions).Distinct().ToList();
        }

        /// <summary>Names of the permissions the user has through its groups.</summary>
        public IEnumerable<string> GetUserPermissions(User user)
        {
            var ids = new HashSet<Guid>(FindUserPermissions(user.Id));
            return Permissions?.Where(p => ids.Contains(p.Id)).Select(p => p.Name).ToList() ?? new List<string>();
        }

        public ManagedProject FindManagedProject(Guid id) => ManagedProjects.FirstOrDefault(p => p.Id == id);

        public ManagedProject FindSharedProject(Guid id) => SharedProjects.FirstOrDefault(p => p.Id == id);

        private string ProjectListFile(bool shared) => Path.Combine(RepositoryPath, shared ? "SharedProjects.ipmx" : "Projects.ipmx");

        /// <summary>Reads the project list again from the repository.</summary>
        public void UpdateManagedProjects(bool loadBatches = false)
        {
            ReadProjectList(false);
            if (loadBatches)
                foreach (var project in ManagedProjects.ToArray())
                    LoadBatches(project.Id);
        }

        public void UpdateSharedProjects() => ReadProjectList(true);

        private void ReadProjectList(bool shared)
        {
            string file = ProjectListFile(shared);
            if (!File.Exists(file))
                return;
            using (var xml = XmlReader.Create(file))
            {
                while (xml.Read())
                {
                    if (xml.NodeType != XmlNodeType.Element)
                        continue;
                    if (!shared && xml.Name == "ManagedProject")
                        ReplaceProject(ManagedProjects, new ManagedProject(xml, (ManagedProjectCollection)null));
                    else if (shared && xml.Name == "SharedProject")
                        ReplaceProject(SharedProjects, new ManagedProject(xml, (SharedProjectCollection)null) { IsShared = true });
                }
            }
        }

        private void ReplaceProject(HierarchicalDataCollection<ManagedProject> list, ManagedProject project)
        {
            var old = list.FirstOrDefault(p => p.Id == project.Id);
            if (old != null)
                list.Remove(old);
            list.Add(project);
            project.Parent = list;
        }

        private void WriteProjectList(bool shared)
        {
            if (readOnly)
                return;
            var settings = new XmlWriterSettings { Indent = true };
            using (var xml = XmlWriter.Create(ProjectListFile(shared), settings))
            {
                xml.WriteStartElement(shared ? "SharedProjects" : "ManagedProjects");
                foreach (var project in shared ? (IEnumerable<ManagedProject>)SharedProjects : ManagedProjects)
                    project.Write(xml);
                xml.WriteEndElement();
            }
        }

        public void AddManagedProject(ManagedProject project) => ReplaceProject(ManagedProjects, project);

        /// <summary>Takes the project (its files deleted) out of its list and writes the list.</summary>
        public void RemoveProject(ManagedProject project)
        {
            if (project.IsShared)
                SharedProjects.Remove(project);
            else
                ManagedProjects.Remove(project);
            WriteProjectList(project.IsShared);
        }

        public void AddSharedProject(ManagedProject project)
        {
            project.IsShared = true;
            ReplaceProject(SharedProjects, project);
        }

        /// <summary>Writes the project list, the project in it (a project downloaded from the server is added).</summary>
        public void SaveManagedProject(ManagedProject project)
        {
            if (!ManagedProjects.Contains(project))
                AddManagedProject(project);
            WriteProjectList(false);
        }

        public void SaveSharedProject(ManagedProject project)
        {
            if (!SharedProjects.Contains(project))
                AddSharedProject(project);
            WriteProjectList(true);
        }

        /// <summary>
        /// Writes the project lists (the given project's statistics with them), and the users, groups, permissions and
        /// recipients the 011 panes edit (not into a copy of the server's).
        /// </summary>
        public void SaveConfiguration(ManagedProject project)
        {
            WriteProjectList(false);
            WriteProjectList(true);
            if (readOnly || AccessControl == null)
                return;
            SaveUsers(RepositoryPath);
            SaveGroups(RepositoryPath);
            SavePermissions(RepositoryPath);
            SaveRecipients(RepositoryPath);
        }

        public ManagedProject LoadManagedProject(Guid projectId, ManagedProjectCollection projects)
        {
            UpdateManagedProjects();
            var project = projects.FirstOrDefault(p => p.Id == projectId);
            if (project != null)
                LoadBatches(projectId);
            return project;
        }

        public ManagedProject LoadSharedProject(Guid projectId, SharedProjectCollection projects)
        {
            UpdateSharedProjects();
            return projects.FirstOrDefault(p => p.Id == projectId);
        }

        public void CommitProjectStats(Guid projectId)
        {
            var project = FindManagedProject(projectId) ?? FindSharedProject(projectId);
            if (project == null)
                return;
            project.UpdateStatistics(GetBatchSnapshots(projectId));
            WriteProjectList(project.IsShared);
        }

        private string BatchFolder(Guid projectId) => Path.Combine(RepositoryPath, "Batches", projectId.ToString());

        public ActivityCollection LoadActivities(Guid projectId) =>
            (FindManagedProject(projectId) ?? FindSharedProject(projectId))?.Activities;

        public ManagedBatch LoadBatch(Guid projectId, Guid batchId)
        {
            cancel.Token.ThrowIfCancellationRequested();
            var project = FindManagedProject(projectId) ?? FindSharedProject(projectId);
            if (project != null && UseDb)
                return ReadDbBatches(project, "guid", batchId).FirstOrDefault();
            string file = Path.Combine(BatchFolder(projectId), batchId + ".ipmx");
            if (project == null || !File.Exists(file))
                return null;
            // This reader takes no lock (only ManagedBatch's writer takes the batch's mutex), so a worker may be rewriting the file:
            // as the writer does, it is tried again, up to 10 times with a 50 ms pause.
            for (int i = 0; ; i++)
                try
                {
                    using (var xml = XmlReader.Create(file))
                    {
                        xml.MoveToContent();
                        var batch = new ManagedBatch(xml, project);
                        batch.SetProjectRef(project);
                        project.Batches.AddBatch(batch);
                        return batch;
                    }
                }
                catch (XmlException) when (i < 9)
                {
                    Thread.Sleep(50);
                }
        }

        public BatchCollection LoadBatches(Guid projectId)
        {
            var project = FindManagedProject(projectId) ?? FindSharedProject(projectId);
            if (project == null)
                return null;
            if (UseDb)
                ReadDbBatches(project, "project_guid", projectId);
            else
                foreach (Guid id in GetBatchIds(projectId))
                    LoadBatch(projectId, id);
            return project.Batches;
        }

        public Guid[] GetBatchIds(Guid projectId)
        {
            if (UseDb)
                return LoadBatches(projectId)?.Select(b => b.Id).ToArray() ?? new Guid[0];
            string folder = BatchFolder(projectId);
            if (!Directory.Exists(folder))
                return new Guid[0];
            return Directory.GetFiles(folder, "*.ipmx")
                .Select(f => Guid.TryParse(Path.GetFileNameWithoutExtension(f), out Guid id) ? id : Guid.Empty)
                .Where(id => id != Guid.Empty).ToArray();
        }

        /// <summary>The batches of the database (rows of batches, with their logs) whose column holds the id, put in the project.</summary>
        private List<ManagedBatch> ReadDbBatches(ManagedProject project, string column, Guid id)
        {
            var batches = new List<ManagedBatch>();
            using (var connection = new OdbcConnection(ConnectionString))
            {
                connection.Open();
                var cmd = connection.CreateCommand();
                cmd.CommandText = "select guid, name, description, substitute_guid, version_guid, autocheckout from batches where " + column + "=?";
                cmd.Parameters.Add("@id", OdbcType.Char, 36).Value = id.ToString();
                using (var reader = cmd.ExecuteReader())
                    while (reader.Read())
                    {
                        var batch = new ManagedBatch(ConnectionString, reader, project.Batches, project);
                        project.Batches.AddBatch(batch);
                        batches.Add(batch);
                    }
            }
            return batches;
        }

        public BatchSnapshot[] GetBatchSnapshots(Guid projectId)
        {
            var batches = LoadBatches(projectId);
            if (batches == null)
                return new BatchSnapshot[0];
            return batches.LockedToArray().Select(b => new BatchSnapshot
            {
                Id = b.Id,
                Activity = b.CurrentActivity?.Name,
                Status = b.CurrentActivityStatus,
                ContentState = b.ContentState,
                Locked = IsLocked(Path.Combine(BatchFolder(projectId), b.Id + ".lock")),
                Count = b.ImageCount,
                Time = File.GetLastWriteTimeUtc(Path.Combine(BatchFolder(projectId), b.Id + ".ipmx")).ToFileTimeUtc(),
            }).ToArray();
        }

        /// <summary>Whether somebody holds the lock (the batch's .lock, or its row of the database).</summary>
        private bool IsLocked(string lockPath)
        {
            var lockData = new LockData();
            return lockData.Read(lockPath, this) && lockData.IsOk;
        }

        public void SaveManagedBatchState(ManagedBatch batch) => batch.Write(this);

        public void UnzipManagedProjects(string zipFilePath, string targetPath) => Unzip(zipFilePath, targetPath);

        public void UnzipSharedProjects(string zipFilePath, string targetPath) => Unzip(zipFilePath, targetPath);

        private void Unzip(string zipFilePath, string targetPath)
        {
            string target = Path.Combine(RepositoryPath, targetPath);
            using (var archive = ZipFile.OpenRead(Path.Combine(RepositoryPath, zipFilePath)))
            {
                foreach (var entry in archive.Entries)
                {
                    string file = Path.Combine(target, entry.FullName);
                    if (string.IsNullOrEmpty(entry.Name))
                    {
                        Directory.CreateDirectory(file);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                    entry.ExtractToFile(file, true);
                }
            }
        }
    }

    /// <summary>The main window's background refresh: a fetch it cancels, the permissions it sets aside.</summary>
    public partial class ProjectManager
    {
        private CancellationTokenSource cancel = new CancellationTokenSource();

        /// <summary>Permissions set in place of the current user's (null: the user's own).</summary>
        private IEnumerable<string> currentPermissions;

        /// <summary>Ends the fetch in progress (reading batches) with an OperationCanceledException.</summary>
        public void Cancel() => cancel.Cancel();

        /// <summary>Lets the next fetch run after a Cancel.</summary>
        public void InitCancel()
        {
            if (cancel.IsCancellationRequested)
                cancel = new CancellationTokenSource();
        }
    }
}
