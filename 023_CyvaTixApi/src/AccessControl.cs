namespace CyvaTixApi
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using IPSxCore;

    /// <summary>
    /// The security lists of a repository, each in its file of the repository folder:
    /// users.ipmx, groups.ipmx, permissions.ipmx, recipients.ipmx; and remote.ipmx, the account
    /// this machine logs in with on the project server.
    /// </summary>
    public partial class AccessControl
    {
        private string path;
        private bool remote;

        public UserCollection Users { get; private set; } = new UserCollection();
        public GroupCollection Groups { get; private set; } = new GroupCollection();
        public PermissionCollection Permissions { get; private set; } = new PermissionCollection();
        public RecipientCollection Recipients { get; private set; } = new RecipientCollection();

        public User RemoteUser { get; private set; }

        private ProjectManager manager;

        /// <summary>The lists of the repository folder (empty where it holds none); a kept copy of the server's lists (remote) without its user list is none (null).</summary>
        public static AccessControl Load(string path, bool remote)
        {
            if (remote && !File.Exists(Path.Combine(path, "users.ipmx")))
                return null;
            var access = new AccessControl { path = path, remote = remote };
            access.LoadUsers(path);
            access.LoadGroups(path);
            access.LoadPermissions(path);
            access.LoadRecipients(path);
            access.LoadRemoteUser(remote);
            return access;
        }

        /// <summary>The lists as the project server holds them.</summary>
        public static AccessControl Download(ProjectManagerRemoteService remoteService)
        {
            var users = remoteService.GetUserCollection();
            // The users come without their list as parent (users.ipmx's reader sets it): they take it.
            foreach (var user in users.ToList())
                user.Parent = users;
            return new AccessControl
            {
                remote = true,
                Users = users,
                Groups = remoteService.GetGroupCollection(),
                Permissions = remoteService.GetPermissionCollection(),
                Recipients = remoteService.GetRecipientCollection(),
            };
        }

        /// <summary>Makes the lists the ones of the repository (their items find it as ancestor).</summary>
        public void Attach(ProjectManager projectManager)
        {
            manager = projectManager;
            projectManager.AccessControl = this;
            foreach (IHierarchicalData list in new IHierarchicalData[] { Users, Groups, Permissions, Recipients })
                list.Parent = projectManager;
        }

        private static void ReadFile(string file, Action<XmlReader> read)
        {
            if (!File.Exists(file))
                return;
            using (var xml = XmlReader.Create(file))
            {
                xml.MoveToContent();
                read(xml);
            }
        }

        public void LoadUsers(string folder)
        {
            var users = new UserCollection { Parent = manager };
            ReadFile(Path.Combine(folder, "users.ipmx"), users.Read);
            Users = users;
        }

        public void LoadGroups(string folder)
        {
            var groups = new GroupCollection { Parent = manager };
            ReadFile(Path.Combine(folder, "groups.ipmx"), groups.Read);
            Groups = groups;
        }

        public void LoadPermissions(string folder)
        {
            var permissions = new PermissionCollection { Parent = manager };
            ReadFile(Path.Combine(folder, "permissions.ipmx"), permissions.Read);
            Permissions = permissions;
        }

        public void LoadRecipients(string folder)
        {
            var recipients = new RecipientCollection { Parent = manager };
            ReadFile(Path.Combine(folder, "recipients.ipmx"), recipients.Read);
            Recipients = recipients;
        }

        /// <summary>Reads the account used on the project server (remote.ipmx), when there is one.</summary>
        public void LoadRemoteUser(bool interactive)
        {
            var list = new UserCollection();
            ReadFile(Path.Combine(path ?? ProjectManager.LocalRepositoryPath, "remote.ipmx"), list.Read);
            RemoteUser = list.FirstOrDefault();
        }

        /// <summary>The project server account of shared data (remote.ipmx).</summary>
        public User SharedRemoteUser => RemoteUser;

        public void LoadSharedRemoteUser() => LoadRemoteUser(false);

        /// <summary>The lists as XML, to compare two copies.</summary>
        private string Footprint()
        {
            var text = new StringWriter();
            using (var xml = XmlWriter.Create(text, new XmlWriterSettings { ConformanceLevel = ConformanceLevel.Fragment }))
            {
                Users.Write(xml);
                Groups.Write(xml);
                Permissions.Write(xml);
                Recipients.Write(xml);
            }
            return text.ToString();
        }

        /// <summary>Whether the other copy's lists differ from these; when they do, these take the other's.</summary>
        public bool HasChanges(AccessControl other)
        {
            if (other == null || Footprint() == other.Footprint())
                return false;
            Take(other);
            return true;
        }

        /// <summary>Takes the lists of the other copy (the repository's own when attached to it).</summary>
        public void Update(AccessControl other, bool remote)
        {
            Take(other);
            this.remote = remote;
            if (manager != null)
                Attach(manager);
        }

        private void Take(AccessControl other)
        {
            Users = other.Users;
            Groups = other.Groups;
            Permissions = other.Permissions;
            Recipients = other.Recipients;
        }

        /// <summary>Forgets the project server account of shared data (the next start asks again).</summary>
        public void ForgetSharedRemoteUser()
        {
            RemoteUser = null;
            string file = Path.Combine(path ?? ProjectManager.LocalRepositoryPath, "remote.ipmx");
            if (File.Exists(file))
                File.Delete(file);
        }
    }
}
