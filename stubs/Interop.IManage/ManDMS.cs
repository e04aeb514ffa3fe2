// Stand-in for the work-site document server's COM interop: ManDMS and the objects it hands out,
// served from a store kept in a folder. Each server is a subfolder <store>/<server> of the folder
// named by IMANAGE_STORE (default: the "IManage" folder beside this assembly) holding worksite.xml
// (users, databases with their attribute definitions, classes, types, lookup values, folders and
// document profiles) and the documents' version files.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace IManage
{
    public class ManDMS : IManDMS
    {
        internal readonly List<Session> OpenSessions = new List<Session>();

        public string ObjectID => "!nrtdms:0:";
        public IManSessions Sessions => new SessionList(this);

        public IManProfileSearchParameters CreateProfileSearchParameters() => new ProfileSearchParameters();

        /// <summary>The folder, workspace or document an id names, in the sessions logged in.</summary>
        public object GetObjectByID(string ObjectID)
        {
            foreach (var session in OpenSessions.Where(s => s.Connected))
            {
                var found = session.Find(ObjectID);
                if (found != null)
                    return found;
            }
            throw new COMException("No object with the id " + ObjectID);
        }

        public void Close()
        {
            foreach (var session in OpenSessions.ToList())
                session.Logout();
        }

        class SessionList : IManSessions
        {
            readonly ManDMS _dms;
            public SessionList(ManDMS dms) => _dms = dms;
            public string ObjectID => _dms.ObjectID;

            public IManSession Add(string ServerName)
            {
                var session = new Session(ServerName);
                _dms.OpenSessions.Add(session);
                return session;
            }
        }
    }

    class Session : IManSession
    {
        XDocument _store;
        string _user;

        public Session(string server) => ServerName = server ?? "";

        public string ServerName { get; }
        public string ObjectID => "!session:" + ServerName + ":";
        public bool Connected => _store != null;
        internal string User => _user;
        internal string Folder { get; private set; }

        public void Login(string UserID, string Password)
        {
            var root = Environment.GetEnvironmentVariable("IMANAGE_STORE");
            if (String.IsNullOrEmpty(root))
                root = Path.Combine(Path.GetDirectoryName(typeof(Session).Assembly.Location), "IManage");
            var folder = Path.Combine(root, ServerName);
            var file = Path.Combine(folder, "worksite.xml");
            if (String.IsNullOrEmpty(ServerName) || !File.Exists(file))
                throw new COMException("Unknown server " + ServerName);
            var store = XDocument.Load(file);
            var user = store.Root.Elements("user").FirstOrDefault(u => String.Equals((string) u.Attribute("id"), UserID, StringComparison.OrdinalIgnoreCase));
            if (user == null || (string) user.Attribute("password") != (Password ?? ""))
                throw new COMException("Login failed: wrong user name or password");
            _store = store;
            _user = (string) user.Attribute("id");
            Folder = folder;
        }

        public void Logout()
        {
            _store = null;
            _user = null;
        }

        void Check()
        {
            if (_store == null)
                throw new COMException("The session is not connected");
        }

        internal void Save()
        {
            Check();
            _store.Save(Path.Combine(Folder, "worksite.xml"));
        }

        public IManDatabases Databases
        {
            get
            {
                Check();
                return new Items<Database>(_store.Root.Elements("database").Select(d => new Database(this, d)));
            }
        }

        internal IEnumerable<XElement> Users()
        {
            Check();
            return _store.Root.Elements("user");
        }

        internal Database GetDatabase(string name)
        {
            Check();
            var element = _store.Root.Elements("database").FirstOrDefault(d => String.Equals((string) d.Attribute("name"), name, StringComparison.OrdinalIgnoreCase));
            return element == null ? null : new Database(this, element);
        }

        /// <summary>The workspaces of the databases listed (comma-separated) whose profile holds every value searched for.</summary>
        public IManWorkspaces SearchWorkspaces(string DatabaseList, IManProfileSearchParameters ProfileParameters)
        {
            Check();
            var names = (DatabaseList ?? "").Split(',').Select(n => n.Trim()).ToList();
            var found = new List<Folder>();
            foreach (var database in names.Select(GetDatabase).Where(d => d != null))
                found.AddRange(database.Element.Elements("folder")
                    .Where(f => (string) f.Attribute("kind") == "workspace")
                    .Where(f => ProfileParameters.Cast<IManProfileSearchParameter>().All(p => String.Equals(Profile.Get(f, p.AttributeID), p.Value, StringComparison.OrdinalIgnoreCase)))
                    .Select(f => new Folder(database, f)));
            return new Items<Folder>(found);
        }

        /// <summary>An object by its id: "!database:{name}:!folder:{id}:" or "!database:{name}:!document:{number}:".</summary>
        internal object Find(string id)
        {
            var parts = (id ?? "").Split(new[] {':'}, StringSplitOptions.RemoveEmptyEntries);
            var database = parts.Length == 4 && parts[0] == "!database" ? GetDatabase(parts[1]) : null;
            if (database == null)
                return null;
            if (parts[2] == "!folder")
                return database.GetFolder(parts[3]);
            if (parts[2] == "!document")
                return database.GetDocument(parts[3]);
            return null;
        }
    }

    /// <summary>A list of store objects answering as the interop's collections.</summary>
    class Items<T> : List<T>, IManDatabases, IManWorkspaces, IManDocumentFolders, IManContents,
        IManAttributeDefinitions, IManDocumentClasses, IManDocumentTypes, IManCustomAttributes, IManUsers
    {
        readonly Folder _parent;

        public Items(IEnumerable<T> items, Folder parent = null) : base(items)
        {
            _parent = parent;
        }

        public string ObjectID => _parent?.ObjectID ?? "";
        public IManFolder ItemByIndex(int Index) => (IManFolder) this[Index - 1];

        public void Sort(IManObjectSort sort) =>
            Sort((a, b) => sort.Less((IManObject) a, (IManObject) b) ? -1 : sort.Less((IManObject) b, (IManObject) a) ? 1 : 0);

        public IManDocumentFolder AddNewDocumentFolderInheriting(string Name, string Description)
        {
            var folder = _parent.Database.AddFolder("folder", Name, Description, _parent.Id);
            Add((T) (object) folder);
            return folder;
        }

        public void AddDocumentReference(IManDocument Document)
        {
            var document = (Document) Document;
            if (document.Element.Parent == null)
                throw new COMException("The document is not checked in");
            if (!document.Element.Elements("link").Any(l => (string) l.Attribute("folder") == _parent.Id))
                document.Element.Add(new XElement("link", new XAttribute("folder", _parent.Id)));
            _parent.Database.Session.Save();
        }
    }

    /// <summary>Profile values as &lt;attr id="imProfileCustom1"&gt;value&lt;/attr&gt; children.</summary>
    static class Profile
    {
        public static string Get(XElement element, imProfileAttributeID id) =>
            (string) element.Elements("attr").FirstOrDefault(a => (string) a.Attribute("id") == id.ToString());

        public static void Set(XElement element, imProfileAttributeID id, object value)
        {
            element.Elements("attr").Where(a => (string) a.Attribute("id") == id.ToString()).Remove();
            var text = value is DateTime date ? date.ToString("o", CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture);
            if (!String.IsNullOrEmpty(text))
                element.Add(new XElement("attr", new XAttribute("id", id.ToString()), text));
        }
    }

    class Database : IManDatabase
    {
        internal readonly Session Session;
        internal readonly XElement Element;

        public Database(Session session, XElement element)
        {
            Session = session;
            Element = element;
        }

        public string Name => (string) Element.Attribute("name");
        public string ObjectID => "!database:" + Name + ":";

        public IManAttributeDefinitions AttributeDefinitions =>
            new Items<AttributeDefinition>(Element.Elements("attribute").Select(a => new AttributeDefinition(this, a)));

        public IManWorkspaces Workspaces =>
            new Items<Folder>(Element.Elements("folder").Where(f => (string) f.Attribute("kind") == "workspace").Select(f => new Folder(this, f)));

        public IManDocument CreateDocument() => new Document(this, new XElement("document"));

        static bool Matches(string value, string criteria, bool atBegin) =>
            String.IsNullOrEmpty(criteria) || (atBegin ? (value ?? "").StartsWith(criteria, StringComparison.OrdinalIgnoreCase)
                : (value ?? "").IndexOf(criteria, StringComparison.OrdinalIgnoreCase) >= 0);

        IEnumerable<XElement> Search(string name, string criteria, bool atBegin, Func<XElement, bool> filter = null) =>
            Element.Elements(name).Where(e => (filter == null || filter(e)) && Matches((string) e.Attribute("name"), criteria, atBegin));

        public IManUsers SearchUsers(string SearchCriteria, imSearchAttributeType searchType, bool SearchAtBegin) =>
            new Items<Named>(Session.Users().Where(u => Matches((string) u.Attribute("id"), SearchCriteria, SearchAtBegin)).Select(u => new Named(this, (string) u.Attribute("id"))));

        public IManCustomAttributes SearchCustomAttributes(string SearchCriteria, imProfileAttributeID tableType, imSearchAttributeType searchType, imSearchEnabledDisabled EnabledOrDisabled, bool SearchAtBegin) =>
            new Items<Named>(Search("custom", SearchCriteria, SearchAtBegin, e => (string) e.Attribute("id") == tableType.ToString()).Select(e => new Named(this, (string) e.Attribute("name"))));

        public IManDocumentTypes SearchDocumentTypes(string SearchCriteria, imSearchAttributeType searchType, bool SearchAtBegin) =>
            new Items<DocumentType>(Search("type", SearchCriteria, SearchAtBegin).Select(e => new DocumentType(this, e)));

        public IManDocumentClasses SearchDocumentClasses(string SearchCriteria, imSearchAttributeType searchType, bool SearchAtBegin) =>
            new Items<DocumentClass>(Search("class", SearchCriteria, SearchAtBegin).Select(e => new DocumentClass(this, e)));

        internal Folder GetFolder(string id)
        {
            var element = Element.Elements("folder").FirstOrDefault(f => (string) f.Attribute("id") == id);
            return element == null ? null : new Folder(this, element);
        }

        internal Document GetDocument(string number)
        {
            var element = Element.Elements("document").FirstOrDefault(d => (string) d.Attribute("number") == number);
            return element == null ? null : new Document(this, element);
        }

        internal Folder AddFolder(string kind, string name, string description, string parent)
        {
            if (String.IsNullOrEmpty(name))
                throw new COMException("A folder needs a name");
            var id = Element.Elements("folder").Select(f => (int) f.Attribute("id")).DefaultIfEmpty(0).Max() + 1;
            var element = new XElement("folder", new XAttribute("id", id), new XAttribute("kind", kind), new XAttribute("name", name),
                new XAttribute("description", description ?? ""), new XAttribute("parent", parent ?? ""));
            Element.Add(element);
            Session.Save();
            return new Folder(this, element);
        }
    }

    class Folder : IManWorkspace, IManTab, IManDocumentFolder
    {
        internal readonly Database Database;
        internal readonly XElement Element;

        public Folder(Database database, XElement element)
        {
            Database = database;
            Element = element;
        }

        internal string Id => (string) Element.Attribute("id");
        public string ObjectID => Database.ObjectID + "!folder:" + Id + ":";
        public string Name => (string) Element.Attribute("name");
        public string Description => (string) Element.Attribute("description");
        IManDatabase IManFolder.Database => Database;
        public IManFolder Parent => Database.GetFolder((string) Element.Attribute("parent"));

        public IManFolders SubFolders =>
            new Items<Folder>(Database.Element.Elements("folder").Where(f => (string) f.Attribute("parent") == Id).Select(f => new Folder(Database, f)), this);

        public IManDocumentFolders DocumentFolders =>
            new Items<Folder>(Database.Element.Elements("folder").Where(f => (string) f.Attribute("parent") == Id && (string) f.Attribute("kind") == "folder").Select(f => new Folder(Database, f)), this);

        public IManContents Contents =>
            new Items<Document>(Database.Element.Elements("document").Where(d => d.Elements("link").Any(l => (string) l.Attribute("folder") == Id)).Select(d => new Document(Database, d)), this);
    }

    /// <summary>
    /// A document: its profile (attr children) and versions (version children, whose files sit in
    /// the server folder). A new document is kept out of the store until it is checked in.
    /// </summary>
    class Document : IManDocument
    {
        readonly Database _database;
        internal readonly XElement Element;

        public Document(Database database, XElement element)
        {
            _database = database;
            Element = element;
        }

        string Number => (string) Element.Attribute("number");
        XElement Latest => Element.Elements("version").LastOrDefault();
        public string ObjectID => _database.ObjectID + "!document:" + Number + ":";
        public IManDatabase Database => _database;

        public string Name
        {
            get => Profile.Get(Element, imProfileAttributeID.imProfileName);
            set => SetAttributeByID(imProfileAttributeID.imProfileName, value);
        }

        public string Description
        {
            get => Profile.Get(Element, imProfileAttributeID.imProfileDescription);
            set => SetAttributeByID(imProfileAttributeID.imProfileDescription, value);
        }

        public bool Locked => Element.Attribute("checkedout") != null;

        public bool UnlockContent()
        {
            Element.Attribute("checkedout")?.Remove();
            Save();
            return true;
        }

        public IManFolders Folders =>
            new Items<Folder>(Element.Elements("link").Select(l => _database.GetFolder((string) l.Attribute("folder"))).Where(f => f != null));

        public object GetAttributeByID(imProfileAttributeID Attribute)
        {
            var latest = Latest;
            switch (Attribute)
            {
                case imProfileAttributeID.imProfileDatabase: return _database.Name;
                case imProfileAttributeID.imProfileDocNum: return Number == null ? null : Int32.Parse(Number);
                case imProfileAttributeID.imProfileVersion: return latest == null ? null : (int) latest.Attribute("number");
                case imProfileAttributeID.imProfileSize: return latest == null ? null : (long) latest.Attribute("size");
                case imProfileAttributeID.imProfileEditDate: return latest == null ? null : (DateTime) latest.Attribute("date");
            }
            return Profile.Get(Element, Attribute);
        }

        public void SetAttributeByID(imProfileAttributeID Attribute, object pVal)
        {
            Profile.Set(Element, Attribute, pVal);
            Save();
        }

        void Save()
        {
            if (Element.Parent != null)
                _database.Session.Save();
        }

        public void CheckOut(string filename, imCheckOutOptions options, DateTime duedate, string comments)
        {
            if (Locked)
                throw new COMException("The document is checked out by " + (string) Element.Attribute("checkedout"));
            if (File.Exists(filename) && options == imCheckOutOptions.imDontReplaceExistingFile)
                throw new COMException("The file " + filename + " exists");
            File.Copy(Path.Combine(_database.Session.Folder, (string) Latest.Attribute("file")), filename, true);
            Element.SetAttributeValue("checkedout", _database.Session.User);
            Save();
        }

        /// <summary>
        /// Files the file as the document's first version (a new document, whose name, class and
        /// required fields are checked) or as a new version of the document checked out.
        /// </summary>
        public IManCheckinResult CheckInWithResults(string filename, imCheckinDisposition action, imCheckinOptions options)
        {
            if (!File.Exists(filename))
                return new CheckinResult("No file " + filename);
            if (action == imCheckinDisposition.imCheckinNewDocument)
            {
                if (Element.Parent != null)
                    return new CheckinResult("The document is already checked in");
                var error = CheckProfile();
                if (error != null)
                    return new CheckinResult(error);
                var number = _database.Element.Elements("document").Select(d => (int) d.Attribute("number")).DefaultIfEmpty(0).Max() + 1;
                Element.SetAttributeValue("number", number);
                Profile.Set(Element, imProfileAttributeID.imProfileAuthor, Profile.Get(Element, imProfileAttributeID.imProfileAuthor) ?? _database.Session.User);
                Profile.Set(Element, imProfileAttributeID.imProfileOperator, _database.Session.User);
                _database.Element.Add(Element);
            }
            else if ((string) Element.Attribute("checkedout") != _database.Session.User)
                return new CheckinResult("The document is not checked out to " + _database.Session.User);

            var version = (Latest == null ? 0 : (int) Latest.Attribute("number")) + 1;
            var file = Number + "_" + version + Path.GetExtension(filename);
            File.Copy(filename, Path.Combine(_database.Session.Folder, file), true);
            Element.Add(new XElement("version", new XAttribute("number", version), new XAttribute("file", file),
                new XAttribute("size", new FileInfo(filename).Length), new XAttribute("date", DateTime.Now)));
            if (options == imCheckinOptions.imDontKeepCheckedOut)
                Element.Attribute("checkedout")?.Remove();
            else
                Element.SetAttributeValue("checkedout", _database.Session.User);
            _database.Session.Save();
            return new CheckinResult(null);
        }

        string CheckProfile()
        {
            if (String.IsNullOrEmpty(Name))
                return "The profile has no name";
            var className = Profile.Get(Element, imProfileAttributeID.imProfileClass);
            var docClass = _database.Element.Elements("class").FirstOrDefault(c => String.Equals((string) c.Attribute("name"), className, StringComparison.OrdinalIgnoreCase));
            if (docClass == null)
                return "Unknown class " + className;
            var missing = docClass.Elements("required").Select(r => (string) r.Attribute("id"))
                .Where(id => String.IsNullOrEmpty((string) Element.Elements("attr").FirstOrDefault(a => (string) a.Attribute("id") == id))).ToList();
            return missing.Count > 0 ? "Required fields are empty: " + String.Join(", ", missing) : null;
        }
    }

    class CheckinResult : IManCheckinResult
    {
        public CheckinResult(string error) => ErrorMessage = error ?? "";
        public string ObjectID => "";
        public bool Succeeded => ErrorMessage.Length == 0;
        public string ErrorMessage { get; }
    }

    /// <summary>An entry of a database's tables (attribute definitions, classes, types).</summary>
    abstract class Entry
    {
        protected readonly Database _database;
        protected readonly XElement _element;

        protected Entry(Database database, XElement element)
        {
            _database = database;
            _element = element;
        }
    }

    class AttributeDefinition : Entry, IManAttributeDefinition
    {
        public AttributeDefinition(Database database, XElement element) : base(database, element)
        {
        }

        public string ObjectID => _database.ObjectID + "!attribute:" + (string) _element.Attribute("id") + ":";
        public string Caption => (string) _element.Attribute("caption");
        public imAttributeType Type => (imAttributeType) Enum.Parse(typeof(imAttributeType), (string) _element.Attribute("type") ?? "imString");
        public imProfileAttributeID AttrID => (imProfileAttributeID) Enum.Parse(typeof(imProfileAttributeID), (string) _element.Attribute("id"));
    }

    class DocumentClass : Entry, IManDocumentClass, IManAttributeSelections
    {
        public DocumentClass(Database database, XElement element) : base(database, element)
        {
        }

        public string ObjectID => _database.ObjectID + "!class:" + Name + ":";
        public string Name => (string) _element.Attribute("name");
        public IManAttributeSelections RequiredFields => this;
        public bool Item(imProfileAttributeID Index) => _element.Elements("required").Any(r => (string) r.Attribute("id") == Index.ToString());
    }

    class DocumentType : Entry, IManDocumentType
    {
        public DocumentType(Database database, XElement element) : base(database, element)
        {
        }

        public string ObjectID => _database.ObjectID + "!type:" + Name + ":";
        public string Name => (string) _element.Attribute("name");
        public string ApplicationExtension => (string) _element.Attribute("extension");
    }

    /// <summary>A user or a lookup value: a name only.</summary>
    class Named : IManUser, IManCustomAttribute
    {
        readonly Database _database;

        public Named(Database database, string name)
        {
            _database = database;
            Name = name;
        }

        public string ObjectID => _database.ObjectID + "!name:" + Name + ":";
        public string Name { get; }
    }

    class ProfileSearchParameters : List<IManProfileSearchParameter>, IManProfileSearchParameters
    {
        public string ObjectID => "";

        public IManProfileSearchParameter Add(imProfileAttributeID AttributeToAdd, string ValueToAdd)
        {
            var parameter = new ProfileSearchParameter(AttributeToAdd, ValueToAdd);
            Add(parameter);
            return parameter;
        }
    }

    class ProfileSearchParameter : IManProfileSearchParameter
    {
        public ProfileSearchParameter(imProfileAttributeID id, string value)
        {
            AttributeID = id;
            Value = value ?? "";
        }

        public string ObjectID => "";
        public imProfileAttributeID AttributeID { get; }
        public string Value { get; }
    }
}
