// Stand-in for the repository SDK's RepositoryAccess: repositories kept in folders. There is no
// repository server here; the "server" is this machine and its repositories are folders under one
// root: the LASERFICHE_REPOSITORIES environment variable, else "LaserficheRepositories" in the temp
// folder. Each repository folder holds repository.xml:
//   <repository name account>                           (account: the cloud account id it serves)
//     <user name password|windows="true"/>
//     <field id name type required multi default><item>v</item></field>   (type: a FieldType name)
//     <template id name><field id required/></template>
//     <tag id name/>
//     <entry id parent type name template version versioned checkedout locked persistent edoc pages>
//       <field name>value</field><tag id comment/></entry>                (entry 1 is the root folder)
// and files/<entry id>/ the pages (1.tif, 2.jpg ...) and electronic file (edoc) of each document.
// Every change is written back at once.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Laserfiche.RepositoryAccess
{
    internal class Repository
    {
        internal const string FileName = "repository.xml";
        internal readonly string Folder;
        internal readonly XDocument Document;

        internal static string Root =>
            Environment.GetEnvironmentVariable("LASERFICHE_REPOSITORIES") is string root && root.Length > 0
                ? root
                : Path.Combine(Path.GetTempPath(), "LaserficheRepositories");

        Repository(string folder)
        {
            Folder = folder;
            Document = XDocument.Load(Path.Combine(folder, FileName));
            if (Entry(1) == null)
            {
                Document.Root.Add(new XElement("entry", new XAttribute("id", 1), new XAttribute("parent", 0),
                    new XAttribute("type", "Folder"), new XAttribute("name", "")));
                Save();
            }
        }

        internal string Name => (string) Document.Root.Attribute("name") ?? Path.GetFileName(Folder);

        /// <summary>The repositories this machine serves; another server cannot be reached.</summary>
        internal static IEnumerable<Repository> All(string server)
        {
            var host = server ?? "";
            if (host != "." && host != "127.0.0.1" && host != "::1" &&
                !host.Equals("localhost", StringComparison.OrdinalIgnoreCase) &&
                !host.Equals(Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                throw new InvalidOperationException("The repository server " + host + " cannot be reached");
            return Directory.Exists(Root)
                ? Directory.GetDirectories(Root).OrderBy(f => f, StringComparer.Ordinal)
                    .Where(f => File.Exists(Path.Combine(f, FileName))).Select(f => new Repository(f))
                : Enumerable.Empty<Repository>();
        }

        /// <summary>Whether the user is listed with this password (null: a Windows user listed as such).</summary>
        internal bool Admits(string user, string password) =>
            Document.Root.Elements("user").Any(u => string.Equals((string) u.Attribute("name"), user, StringComparison.OrdinalIgnoreCase) &&
                (password == null ? (bool?) u.Attribute("windows") == true : (string) u.Attribute("password") == password));

        internal void Save() => Document.Save(Path.Combine(Folder, FileName));

        internal static int Int(XElement e, string name) => (int?) e.Attribute(name) ?? 0;

        internal XElement Entry(int id) => Document.Root.Elements("entry").FirstOrDefault(e => Int(e, "id") == id);

        internal XElement Find(string kind, int id, string what) =>
            Document.Root.Elements(kind).FirstOrDefault(e => Int(e, "id") == id)
            ?? throw new ObjectNotFoundException(what + " " + id + " does not exist");

        internal IEnumerable<XElement> Children(int id) => Document.Root.Elements("entry").Where(e => Int(e, "parent") == id);

        internal XElement Child(int parent, string name) =>
            Children(parent).FirstOrDefault(e => string.Equals((string) e.Attribute("name"), name, StringComparison.OrdinalIgnoreCase));

        internal string PathOf(XElement entry) =>
            Int(entry, "id") == 1 ? "\\" : (Int(entry, "parent") == 1 ? "" : PathOf(Entry(Int(entry, "parent")))) + "\\" + (string) entry.Attribute("name");

        internal string FilesOf(int id) => Path.Combine(Folder, "files", id.ToString());

        /// <summary>Creates an entry in the folder; a taken name is replaced, renamed " (2)", " (3)"... or refused.</summary>
        internal int Create(int parent, string name, string type, EntryNameOption option)
        {
            if (string.IsNullOrEmpty(name) || name.IndexOfAny(new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) >= 0)
                throw new ArgumentException("Invalid entry name: \"" + name + "\"");
            var taken = Child(parent, name);
            if (taken != null)
            {
                if (option == EntryNameOption.AsGiven)
                    Delete(taken);
                else if (option == EntryNameOption.AutoRename)
                {
                    var n = 2;
                    while (Child(parent, name + " (" + n + ")") != null)
                        n++;
                    name += " (" + n + ")";
                }
                else
                    throw new InvalidOperationException("An entry named \"" + name + "\" already exists");
            }
            var id = Document.Root.Elements("entry").Max(e => Int(e, "id")) + 1;
            Document.Root.Add(new XElement("entry", new XAttribute("id", id), new XAttribute("parent", parent),
                new XAttribute("type", type), new XAttribute("name", name)));
            Save();
            return id;
        }

        void Delete(XElement entry)
        {
            foreach (var child in Children(Int(entry, "id")).ToList())
                Delete(child);
            if (Directory.Exists(FilesOf(Int(entry, "id"))))
                Directory.Delete(FilesOf(Int(entry, "id")), true);
            entry.Remove();
        }
    }

    public class ObjectNotFoundException : Exception
    {
        public ObjectNotFoundException(string message) : base(message) { }
    }

    public enum EntryNameOption { AsGiven, AutoRename, Cancel }

    public enum EntryType { Folder, Document }

    public enum LockType { Checkout }

    public enum FieldType { AlphaNumeric, Integer, Long, Double, Date, Time, DateTime, ListValues, Blob }

    public class RepositoryRegistration
    {
        public RepositoryRegistration(string serverName, string repositoryName)
        {
            ServerName = serverName;
            Name = repositoryName;
        }

        public string ServerName { get; }
        public string Name { get; }
    }

    public class CloudTicketRequestSettings
    {
        public string AccountId { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }

    /// <summary>A sign-in to the repository that serves a cloud account.</summary>
    public class CloudTicket
    {
        internal string AccountId { get; private set; }
        internal string UserName { get; private set; }
        internal string Password { get; private set; }

        public static CloudTicket GetTicket(CloudTicketRequestSettings settings)
        {
            if (string.IsNullOrEmpty(settings?.AccountId) || string.IsNullOrEmpty(settings.UserName))
                throw new ArgumentException("Account and user name are required");
            return new CloudTicket { AccountId = settings.AccountId, UserName = settings.UserName, Password = settings.Password ?? "" };
        }
    }

    public class Session
    {
        internal Repository Store { get; private set; }
        internal string UserName { get; private set; }

        public bool IsSecure { get; set; }
        public bool IsConnected => Store != null;
        public RepositoryRegistration Repository { get; private set; }

        /// <summary>Signs in with a cloud ticket to the repository serving its account.</summary>
        public static Session Create(string server, CloudTicket ticket)
        {
            var store = Laserfiche.RepositoryAccess.Repository.All(server)
                .FirstOrDefault(r => string.Equals((string) r.Document.Root.Attribute("account"), ticket.AccountId, StringComparison.OrdinalIgnoreCase))
                ?? throw new UnauthorizedAccessException("The account " + ticket.AccountId + " does not exist");
            var session = new Session { IsSecure = true };
            session.Open(store, ticket.UserName, ticket.Password, server);
            return session;
        }

        public void LogIn(string userName, string password, RepositoryRegistration repository) =>
            Open(Find(repository), userName, password ?? "", repository.ServerName);

        /// <summary>Signs in as the Windows user running the program.</summary>
        public void LogIn(RepositoryRegistration repository) =>
            Open(Find(repository), Environment.UserName, null, repository.ServerName);

        /// <summary>A repository serving a cloud account is signed in to only with the account's ticket.</summary>
        static Repository Find(RepositoryRegistration repository)
        {
            var store = Laserfiche.RepositoryAccess.Repository.All(repository.ServerName)
                .FirstOrDefault(r => string.Equals(r.Name, repository.Name, StringComparison.OrdinalIgnoreCase))
                ?? throw new ObjectNotFoundException("The repository " + repository.Name + " does not exist");
            if (store.Document.Root.Attribute("account") != null)
                throw new UnauthorizedAccessException("The repository " + repository.Name + " is signed in to through its cloud account");
            return store;
        }

        void Open(Repository store, string user, string password, string server)
        {
            if (!store.Admits(user, password))
                throw new UnauthorizedAccessException("Access denied to " + store.Name + " for " + user);
            Store = store;
            UserName = user;
            Repository = new RepositoryRegistration(server, store.Name);
        }

        public void Close()
        {
            Store = null;
        }

        internal Repository Check() => Store ?? throw new InvalidOperationException("The session is not connected");

        public IEnumerable<TagInfo> EnumAuthorizedTags() =>
            Check().Document.Root.Elements("tag").Select(t => new TagInfo(t)).ToList();
    }
}
