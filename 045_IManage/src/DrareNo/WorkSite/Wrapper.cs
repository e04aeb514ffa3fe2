using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using DrareNo.Base;
using IManage;

namespace DrareNo.WorkSite
{
    /// <summary>
    /// The work-site server: a session on the server, one of its databases, its workspaces and
    /// folders browsed, profile attributes as index fields. Each rule files into a folder (its
    /// path, the folder of an earlier rule, or a workspace searched by its attribute pairs) a new
    /// document, or a new version of the document of that name as the overwrite mode allows.
    /// </summary>
    class Wrapper : Base.Wrapper
    {
        private string _server = "";
        private string _username = "";
        private string _password = "";
        private string _database = "";

        private ManDMS _dms;
        private IManSession _session;
        private IManDatabase _db;

        /// <summary>The folder the last folder rule found or created, which "rule" locations file into.</summary>
        public class Context
        {
            public IManFolder CurrentFolder;
        }

        public Wrapper(ConfigBase config)
            : base(config)
        {
        }

        public override bool SetParameter(string label, string value)
        {
            Logger.TraceVerbose("WorkSite.Wrapper.SetParameter:: \"" + label + "\"");
            if (base.SetParameter(label, value))
                return true;

            // A changed server, user, password or database ends the session, so the next Connect
            // logs in again with the new values.
            switch ((label ?? "").ToLowerInvariant())
            {
                case "server":
                    Change(ref _server, value);
                    return true;
                case "username":
                    Change(ref _username, value);
                    return true;
                case "password":
                    Change(ref _password, value);
                    return true;
                case "database":
                    Change(ref _database, value);
                    return true;
            }
            return false;
        }

        private void Change(ref string field, string value)
        {
            if (!string.Equals(field, value ?? ""))
                Disconnect();
            field = value ?? "";
        }

        public override string GetParameter(string label)
        {
            // The overwrite modes offered for documents: Never, Always, Newer, Older, Larger, Smaller.
            if ("overwrite.document".Equals(label, StringComparison.InvariantCultureIgnoreCase))
                return "0;1;2;3;4;5";
            return base.GetParameter(label);
        }

        #region Session

        protected override bool DoValidation() => !string.IsNullOrEmpty(_server);

        protected override bool DoLogin()
        {
            try
            {
                _dms = new ManDMS();
                _session = _dms.Sessions.Add(_server);
                _session.Login(_username, _password);
                return _session.Connected;
            }
            catch (COMException ex)
            {
                _dms = null;
                _session = null;
                throw new ICException(ErrorCode.InvalidLogin, "Login refused", ex.Message, ex);
            }
        }

        /// <summary>Opens the database chosen; without one the session is logged in but not connected.</summary>
        protected override bool DoConnection()
        {
            _db = null;
            foreach (IManDatabase database in _session.Databases)
            {
                if (string.Equals(database.Name, _database, StringComparison.InvariantCultureIgnoreCase))
                    _db = database;
            }
            return _db != null;
        }

        protected override void DoCloseConnection()
        {
            _db = null;
        }

        protected override void DoLogout()
        {
            _db = null;
            _session?.Logout();
            _dms?.Close();
            _session = null;
            _dms = null;
            base.DoLogout();
        }

        #endregion

        #region Browsing

        public override List<Database> GetDatabases()
        {
            var list = new List<Database>();
            Connect();
            if (_session == null)
                return list;
            foreach (IManDatabase database in _session.Databases)
                list.Add(new Database { Id = database.Name, Name = database.Name });
            return list;
        }

        private IManObject GetObject(string id)
        {
            try
            {
                return (IManObject) _dms.GetObjectByID(id);
            }
            catch (COMException ex)
            {
                throw new ICException(ErrorCode.InvalidParameter, "Unknown object", ex.Message, ex);
            }
        }

        private static Node ToNode(WorkSiteItem item) =>
            new Node { Id = item.ObjectId, Name = item.Name, Type = item.Type, ParentId = item.Parent?.ObjectID, IsRoot = item.Parent == null };

        /// <summary>The workspaces of the database (no id), or the folders (and, with showFiles, the documents) of an item.</summary>
        public override List<Node> GetNodes(string id)
        {
            var nodes = new List<Node>();
            if (!Connect())
                return nodes;

            if (string.IsNullOrEmpty(id))
            {
                IManWorkspaces workspaces = _db.Workspaces;
                workspaces.Sort(new FolderSorter());
                foreach (IManWorkspace workspace in workspaces)
                    nodes.Add(ToNode(new WorkSiteItem(workspace)));
                return nodes;
            }

            foreach (WorkSiteItem item in new WorkSiteItem(GetObject(id)).SubItems())
            {
                if (item.Type != WsType.Document || ShowFiles)
                    nodes.Add(ToNode(item));
            }
            nodes.Sort(new NodeComparer { SortBy = "name" });
            return nodes;
        }

        public override Node GetNode(string id) => Connect() ? ToNode(new WorkSiteItem(GetObject(id))) : null;

        /// <summary>The names from the workspace down to the item, joined with '/'.</summary>
        public override string GetPath(string id)
        {
            if (string.IsNullOrEmpty(id) || !Connect())
                return "";
            var item = new WorkSiteItem(GetObject(id));
            string path = item.Name;
            for (IManFolder parent = item.Parent as IManFolder; parent != null; parent = parent.Parent)
                path = parent.Name + "/" + path;
            return path;
        }

        public override List<ObjectType> GetObjectTypes(string id)
        {
            return Connect()
                ? new List<ObjectType> { new ObjectType { Id = WsType.Folder, Name = WsType.Folder }, new ObjectType { Id = WsType.Document, Name = WsType.Document } }
                : new List<ObjectType>();
        }

        public override List<ObjectClass> GetObjectClasses(string id)
        {
            var list = new List<ObjectClass>();
            if (!Connect())
                return list;
            foreach (IManDocumentClass documentClass in _db.SearchDocumentClasses("", imSearchAttributeType.imSearchBoth, true))
                list.Add(new ObjectClass { Id = documentClass.Name, Name = documentClass.Name });
            return list;
        }

        /// <summary>
        /// The database's profile attributes for "type|class"; those the class requires are marked,
        /// those with a lookup table are lists. A folder has no profile fields.
        /// </summary>
        public override List<IndexField> GetIndexFields(string id)
        {
            var fields = new List<IndexField>();
            if (!Connect())
                return fields;

            string[] parts = (id ?? "").Split('|');
            if (parts[0] == WsType.Folder)
                return fields;
            IManDocumentClass documentClass = parts.Length > 1 ? FindClass(parts[1]) : null;

            foreach (IManAttributeDefinition definition in _db.AttributeDefinitions)
            {
                var field = new IndexField
                {
                    Id = definition.AttrID.ToString(),
                    Name = definition.Caption,
                    Type = GetTypeName(definition.Type),
                    Required = documentClass != null && documentClass.RequiredFields.Item(definition.AttrID)
                };
                if (GetLookup(definition.AttrID) != null)
                {
                    field.Type = "List";
                    field.List = field.Id;
                }
                fields.Add(field);
            }
            return fields;
        }

        private static string GetTypeName(imAttributeType type)
        {
            switch (type)
            {
                case imAttributeType.imLong: return "Integer";
                case imAttributeType.imDouble: return "Double";
                case imAttributeType.imDate: return "Date";
                case imAttributeType.imBoolean: return "Boolean";
                default: return "String";
            }
        }

        private IManDocumentClass FindClass(string name) =>
            string.IsNullOrEmpty(name) ? null : _db.SearchDocumentClasses(name, imSearchAttributeType.imSearchExactMatch, true)
                .Cast<IManDocumentClass>().FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.InvariantCultureIgnoreCase));

        /// <summary>The values an attribute takes from a table: users, classes, types, custom 1 to 12.</summary>
        private IEnumerable<string> GetLookup(imProfileAttributeID attribute)
        {
            switch (attribute)
            {
                case imProfileAttributeID.imProfileAuthor:
                case imProfileAttributeID.imProfileOperator:
                    return _db.SearchUsers("", imSearchAttributeType.imSearchBoth, true).Cast<IManUser>().Select(u => u.Name);
                case imProfileAttributeID.imProfileClass:
                    return _db.SearchDocumentClasses("", imSearchAttributeType.imSearchBoth, true).Cast<IManDocumentClass>().Select(c => c.Name);
                case imProfileAttributeID.imProfileType:
                    return _db.SearchDocumentTypes("", imSearchAttributeType.imSearchBoth, true).Cast<IManDocumentType>().Select(t => t.Name);
            }
            if (attribute >= imProfileAttributeID.imProfileCustom1 && attribute <= imProfileAttributeID.imProfileCustom12)
                return _db.SearchCustomAttributes("", attribute, imSearchAttributeType.imSearchBoth, imSearchEnabledDisabled.imSearchEnabledOnly, true)
                    .Cast<IManCustomAttribute>().Select(c => c.Name);
            return null;
        }

        public override List<string> GetList(string id)
        {
            if (!Connect() || !Enum.TryParse(id, out imProfileAttributeID attribute))
                return new List<string>();
            return GetLookup(attribute)?.ToList() ?? new List<string>();
        }

        #endregion

        #region Output

        public override bool AddObject<T>(T ruleSetBase, Evaluator evaluator, Dictionary<string, string> fields, IEnumerable<string> files)
        {
            Logger.TraceVerbose("WorkSite.Wrapper.AddObject::");
            Config.RuleSet ruleSet = ruleSetBase as Config.RuleSet;
            if (ruleSet == null)
                throw new ICException(ErrorCode.InternalError, "Internal error", "Provided ruleset is incompatible");
            List<string> filenames = files?.ToList() ?? new List<string>();

            // Rules run in order; a folder rule's folder is where the later "rule" locations file.
            ruleSet.Context.CurrentFolder = null;
            foreach (Config.Rule rule in ruleSet.Rules)
            {
                IManFolder folder = GetFolder(ruleSet, rule, evaluator, fields);
                if (rule.ObjectType == WsType.Folder)
                {
                    ruleSet.Context.CurrentFolder = FileFolder(folder, rule, evaluator, fields);
                    continue;
                }
                foreach (string file in filenames)
                    FileDocument(folder, rule, evaluator, fields, file);
            }
            return true;
        }

        private static string Evaluate(Evaluator evaluator, string expression, Dictionary<string, string> fields) =>
            string.IsNullOrEmpty(expression) ? "" : evaluator.Evaluate(expression, fields) ?? "";

        private void SetVariables(Config.Rule rule, Evaluator evaluator, string file)
        {
            evaluator.Variables["counter"] = rule.Counter.ToString();
            evaluator.Variables["filename"] = string.IsNullOrEmpty(file) ? "" : Path.GetFileName(file);
            evaluator.Variables["filepath"] = string.IsNullOrEmpty(file) ? "" : Path.GetFullPath(file);
            evaluator.Variables["extension"] = string.IsNullOrEmpty(file) ? "" : GetFileExtension(file);
        }

        /// <summary>
        /// The folder a rule files into: its path, the folder of an earlier folder rule, or the
        /// document folder of the workspace whose profile holds the rule's attribute pairs (the one
        /// named like the rule's reference folder, else the first).
        /// </summary>
        private IManFolder GetFolder(Config.RuleSet ruleSet, Config.Rule rule, Evaluator evaluator, Dictionary<string, string> fields)
        {
            if (rule.Location == Location.Rule)
                return ruleSet.Context.CurrentFolder
                       ?? throw new ICException(ErrorCode.InvalidConfiguration, "Invalid configuration", "No earlier rule gave a folder");

            if (rule.Location != Location.Search)
                return GetObject(rule.Path) as IManFolder
                       ?? throw new ICException(ErrorCode.InvalidConfiguration, "Invalid configuration", "'" + rule.Path + "' is not a folder");

            IManProfileSearchParameters parameters = _dms.CreateProfileSearchParameters();
            foreach (Config.Attribute pair in rule.Searchfor.Where(p => !string.IsNullOrEmpty(p.Name)))
            {
                if (!Enum.TryParse(pair.Name, out imProfileAttributeID attribute))
                    throw new ICException(ErrorCode.InvalidAttribute, "Invalid attribute", "Unknown attribute '" + pair.Name + "'");
                parameters.Add(attribute, Evaluate(evaluator, pair.Value, fields));
            }
            string search = string.Join(", ", parameters.Cast<IManProfileSearchParameter>().Select(p => p.AttributeID + "=" + p.Value));
            IManWorkspaces workspaces = _session.SearchWorkspaces(_db.Name, parameters);
            if (workspaces.Count == 0)
                throw new ICException(ErrorCode.UnavailableResource, "Workspace not found", "No workspace with " + search);
            if (workspaces.Count > 1)
                Config.Warn(ErrorCode.InvalidResult, "Several workspaces", workspaces.Count + " workspaces with " + search + ", the first is taken");

            IManWorkspace workspace = (IManWorkspace) workspaces.ItemByIndex(1);
            string reference = string.IsNullOrEmpty(rule.Path) ? null : (GetObject(rule.Path) as IManFolder)?.Name;
            IManDocumentFolders folders = workspace.DocumentFolders;
            IManFolder folder = folders.Cast<IManFolder>().FirstOrDefault(f => string.Equals(f.Name, reference, StringComparison.InvariantCultureIgnoreCase))
                                ?? folders.Cast<IManFolder>().FirstOrDefault();
            return folder ?? throw new ICException(ErrorCode.UnavailableResource, "Folder not found", "Workspace '" + workspace.Name + "' has no document folder");
        }

        /// <summary>The subfolder of the rule's name, created when there is none.</summary>
        private IManFolder FileFolder(IManFolder parent, Config.Rule rule, Evaluator evaluator, Dictionary<string, string> fields)
        {
            SetVariables(rule, evaluator, null);
            string name = Evaluate(evaluator, rule.Name, fields);
            foreach (IManFolder folder in parent.SubFolders)
            {
                if (string.Equals(folder.Name, name, StringComparison.InvariantCultureIgnoreCase))
                    return folder;
            }
            IManDocumentFolders folders = parent is IManWorkspace workspace ? workspace.DocumentFolders : (IManDocumentFolders) parent.SubFolders;
            IManFolder created = folders.AddNewDocumentFolderInheriting(name, Evaluate(evaluator, rule.Description, fields));
            rule.Counter++;
            return created;
        }

        /// <summary>A new document, or a new version of the document of the same name when the overwrite mode allows.</summary>
        private void FileDocument(IManFolder folder, Config.Rule rule, Evaluator evaluator, Dictionary<string, string> fields, string file)
        {
            SetVariables(rule, evaluator, file);
            string name = Evaluate(evaluator, rule.Name, fields);
            if (name.Length == 0)
                throw new ICException(ErrorCode.AddObjectInvalidFileName, "Invalid name", "The rule gives the document no name");

            IManDocument document = folder.Contents.OfType<IManDocument>()
                .FirstOrDefault(d => string.Equals(d.Name, name, StringComparison.InvariantCultureIgnoreCase));

            if (document == null)
            {
                document = _db.CreateDocument();
                SetProfile(document, rule, evaluator, fields, name, file);
                Check(document.CheckInWithResults(file, imCheckinDisposition.imCheckinNewDocument, imCheckinOptions.imDontKeepCheckedOut), name);
                folder.Contents.AddDocumentReference(document);
                rule.Counter++;
                return;
            }

            if (!MayReplace(document, rule.Overwrite, file))
            {
                Config.Debug(string.Format("WorkSite.Wrapper.FileDocument: '{0}' exists and is not overwritten (mode {1})", name, (int) rule.Overwrite));
                return;
            }

            if (document.Locked && !document.UnlockContent())
                throw new ICException(ErrorCode.AccessDenied, "Document locked", "'" + name + "' is checked out");
            string copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + Path.GetExtension(file));
            document.CheckOut(copy, imCheckOutOptions.imReplaceExistingFile, DateTime.Now.AddDays(1), "");
            try
            {
                SetProfile(document, rule, evaluator, fields, name, file);
                IManCheckinResult result = document.CheckInWithResults(file, imCheckinDisposition.imCheckinNewVersion, imCheckinOptions.imDontKeepCheckedOut);
                if (!result.Succeeded)
                    document.UnlockContent();
                Check(result, name);
            }
            finally
            {
                File.Delete(copy);
            }
        }

        private static void Check(IManCheckinResult result, string name)
        {
            if (!result.Succeeded)
                throw new ICException(ErrorCode.AddFail, "Check-in failed", "'" + name + "': " + result.ErrorMessage);
        }

        /// <summary>Whether the file replaces the document: always, or when newer, older, larger or smaller than its last version.</summary>
        private static bool MayReplace(IManDocument document, ConfigBase.OverWrite overwrite, string file)
        {
            var info = new FileInfo(file);
            switch (overwrite)
            {
                case ConfigBase.OverWrite.Always:
                    return true;
                case ConfigBase.OverWrite.Newer:
                    return info.LastWriteTime > Convert.ToDateTime(document.GetAttributeByID(imProfileAttributeID.imProfileEditDate));
                case ConfigBase.OverWrite.Older:
                    return info.LastWriteTime < Convert.ToDateTime(document.GetAttributeByID(imProfileAttributeID.imProfileEditDate));
                case ConfigBase.OverWrite.Larger:
                    return info.Length > Convert.ToInt64(document.GetAttributeByID(imProfileAttributeID.imProfileSize));
                case ConfigBase.OverWrite.Smaller:
                    return info.Length < Convert.ToInt64(document.GetAttributeByID(imProfileAttributeID.imProfileSize));
                default:
                    return false;
            }
        }

        /// <summary>Name, description, class, the type of the file's extension and the rule's fields.</summary>
        private void SetProfile(IManDocument document, Config.Rule rule, Evaluator evaluator, Dictionary<string, string> fields, string name, string file)
        {
            document.Name = name;
            string description = Evaluate(evaluator, rule.Description, fields);
            if (description.Length > 0)
                document.Description = description;
            if (!string.IsNullOrEmpty(rule.ObjectClass))
                document.SetAttributeByID(imProfileAttributeID.imProfileClass, rule.ObjectClass);

            string extension = GetFileExtension(file);
            IManDocumentType type = _db.SearchDocumentTypes("", imSearchAttributeType.imSearchBoth, true).Cast<IManDocumentType>()
                .FirstOrDefault(t => string.Equals(t.ApplicationExtension, extension, StringComparison.InvariantCultureIgnoreCase));
            if (type != null)
                document.SetAttributeByID(imProfileAttributeID.imProfileType, type.Name);

            foreach (Field field in rule.Fields)
            {
                if (Enum.TryParse(field.Label, out imProfileAttributeID attribute))
                    document.SetAttributeByID(attribute, Evaluate(evaluator, field.Value, fields));
                else
                    Config.Warn(ErrorCode.InvalidAttribute, "Invalid attribute", "Unknown attribute '" + field.Label + "'");
            }
        }

        #endregion
    }
}
