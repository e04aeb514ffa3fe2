/*
 * Connects the base wrapper to a FileNet content engine and uses it to browse content and to
 * create folders and documents from rules. Changing a connection parameter in SetParameter drops
 * the login or the connection. The next Connect then runs DoLogin, which installs a process-wide
 * username token and fetches the domain, and DoConnection, which picks the object store named by
 * the database parameter and its root folder. Browsing methods turn GUIDs or paths into engine
 * objects through the GetFolderFromId, GetDocumentFromId and GetClassDescriptionFromId helpers.
 * AddObject walks a ruleset's rules and passes the current folder between them through the ruleset
 * context, so a document rule files into the folder an earlier folder rule found or made. In
 * transactional mode, saved objects are also added to an updating batch that DoLogout commits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using DrareNo.Base;
using FileNet.Api.Collection;
using FileNet.Api.Constants;
using FileNet.Api.Core;
using FileNet.Api.Exception;
using FileNet.Api.Meta;
using FileNet.Api.Property;
using FileNet.Api.Util;
using Microsoft.Web.Services3.Security.Tokens;
using Exception = System.Exception;

namespace DrareNo.FileNet
{
    // ReSharper disable once ClassNeverInstantiated.Global
    internal class Wrapper : Base.Wrapper
    {
        /// <summary>
        /// Connection settings are written only through SetParameter, which also decides whether
        /// the change needs a new login or only a new connection.
        /// </summary>
        private string _server;
        private string _username;
        private string _password;
        /// <summary>
        /// Holds the display name of the object store to use. DoConnection matches it exactly,
        /// including letter case, against each store's DisplayName.
        /// </summary>
        private string _database;
        /// <summary>
        /// When true, DoConnection creates _batch, and saved folders and documents are added to it
        /// until DoLogout commits it.
        /// </summary>
        private bool _transactional;

        /// <summary>
        /// Filled by SetDatabases during initialization and replaced with an empty list by DoReset,
        /// so a second initialization does not append duplicates.
        /// </summary>
        private List<Database> _databases = new List<Database>();
        /// <summary>
        /// Set by DoLogin and cleared by DoLogout. Both SetDatabases and DoConnection enumerate its
        /// object stores.
        /// </summary>
        private IDomain? _domain = default;
        private IConnection _connection = default;
        /// <summary>
        /// The store's "/" folder, fetched in DoConnection. AddObject starts rule processing here
        /// when the ruleset has no current folder yet.
        /// </summary>
        private IFolder? _root = default;
        /// <summary>
        /// The store chosen in DoConnection. Every fetch and create call in the browsing and
        /// creation methods runs against it.
        /// </summary>
        private IObjectStore? _objectStore = default;
        /// <summary>
        /// Created only in transactional mode. Objects are added to it after they are saved, and it
        /// is committed in DoLogout.
        /// </summary>
        private UpdatingBatch? _batch = default;

        public Wrapper(Base.ConfigBase config) : base(config)
        {
        }

        /// <summary>
        /// The base class gets the first chance at every label. Only labels it does not handle are
        /// matched here, case-insensitively, and the method returns false when none matches.
        /// Server, username and password changes force a full logout. Database and transactional
        /// changes only close the connection, because the login stays valid for a different store
        /// or mode.
        /// </summary>
        public override bool SetParameter(string label, string? value)
        {
            Logger.TraceVerbose($"FileNet.Wrapper.SetParameter:: \"{label}\"");

            if (base.SetParameter(label, value)) return true;

            if (label.Equals("server", StringComparison.InvariantCultureIgnoreCase))
            {
                // A null value always logs out. Otherwise the comparison ignores case, so changing
                // "Abc" to "abc" keeps the current login.
                if (value == null || !value.Equals(_server, StringComparison.InvariantCultureIgnoreCase)) DoLogout();
                _server = value;
                return true;
            }

            if (label.Equals("username", StringComparison.InvariantCultureIgnoreCase))
            {
                if (value == null || !value.Equals(_username, StringComparison.InvariantCultureIgnoreCase)) DoLogout();
                _username = value;
                return true;
            }

            if (label.Equals("password", StringComparison.InvariantCultureIgnoreCase))
            {
                if (value == null || !value.Equals(_password, StringComparison.InvariantCultureIgnoreCase)) DoLogout();
                _password = value;
                return true;
            }

            if (label.Equals("database", StringComparison.InvariantCultureIgnoreCase))
            {
                if (value == null || !value.Equals(_database, StringComparison.InvariantCultureIgnoreCase))
                    DoCloseConnection();
                _database = value;
                return true;
            }

            if (label.Equals("transactional", StringComparison.InvariantCultureIgnoreCase))
            {
                // The text is turned into a flag first so that the connection is closed only when
                // the mode really changes. The batch is created only while connecting.
                bool transactional = Tools.CreateLogical(value);
                if (transactional != _transactional) DoCloseConnection();
                _transactional = transactional;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Labels are lowercased once, so every later check is case-insensitive. An empty label, or
        /// a label that matches none of the cases, returns an empty string.
        /// </summary>
        public override string GetParameter(string label)
        {
            Logger.TraceVerbose($"FileNet.Wrapper.GetParameter:: \"{label}\"");
            string result = "";

            if (string.IsNullOrEmpty(label)) return result;

            label = label.ToLower();
            // "overwrite." is 10 characters long, so Substring(10) gives the object type. For
            // example, "overwrite.document" gives "document" and returns the five codes
            // "0;1;2;3;4". Any other type falls through and ends with "".
            if (label.StartsWith("overwrite."))
            {
                string objectType = label.Substring(10);
                if (string.IsNullOrEmpty(objectType)) return result;

                if (objectType.ToLower().Equals("folder"))
                    return "0;1;2;3";

                if (objectType.ToLower().Equals("document"))
                    return "0;" +
                           "1;" +
                           "2;" +
                           "3;" +
                           "4";
            }


            // Returns a fixed XML outline: one connection step with its four typed parameters,
            // then the node, object type, object class and index field steps. It does not depend
            // on the current state.
            if ("descriptor".Equals(label, StringComparison.InvariantCultureIgnoreCase))
            {
                result += "<descriptor>";
                result += "<step name=\"connection\">";
                result += "<parameter name=\"server\" type=\"url\"/>";
                result += "<parameter name=\"username\" type=\"username\"/>";
                result += "<parameter name=\"password\" type=\"password\"/>";
                result += "<parameter name=\"database\" type=\"database\"/>";
                result += "</step>";
                result += "<step name=\"node\"/>";
                result += "<step name=\"objectType\"/>";
                result += "<step name=\"objectClass\"/>";
                result += "<step name=\"indexFields\"/>";
                result += "</descriptor>";
            }

            if ("configuration".Equals(label, StringComparison.InvariantCultureIgnoreCase))
            {
                // The password is written encrypted; the other connection values go into the XML
                // escaped.
                string password = Crypto.Encrypt(_password);
                // This assignment replaces the result rather than appending to it. That does not
                // matter, because no earlier branch writes to the result for this label.
                result = "<config target=\"DrareNo.FileNet.dll\">";
                result += "<connection name=\"(Default)\"";
                result += $" server=\"{System.Security.SecurityElement.Escape(_server)}\"";
                result += $" username=\"{System.Security.SecurityElement.Escape(_username)}\"";
                result += $" password=\"{password}\"";
                result += $" database=\"{System.Security.SecurityElement.Escape(_database)}\">";
                result += "<ruleset name=\"(Default)\">";
                result += "<rule ";

                // Optional rule attributes are written only when they differ from their defaults.
                // Path, type and class are written when non-empty, and name only when it is not
                // the default "name" expression.
                if (!string.IsNullOrEmpty(Node)) result += $" path=\"{System.Security.SecurityElement.Escape(Node)}\"";
                if (!ObjectName.Equals("name", StringComparison.InvariantCultureIgnoreCase))
                    result += $" name=\"{System.Security.SecurityElement.Escape(ObjectName)}\"";
                if (!string.IsNullOrEmpty(ObjectType)) result += $" type=\"{System.Security.SecurityElement.Escape(ObjectType)}\"";
                if (!string.IsNullOrEmpty(ObjectClass)) result += $" class=\"{System.Security.SecurityElement.Escape(ObjectClass)}\"";
                if (!string.IsNullOrEmpty(Overwrite)) result += $" overwrite=\"{Overwrite}\"";
                result += ">";

                // The field definitions from the base class are placed inside the rule element,
                // before it is closed.
                result += WriteFields();

                result += "</rule>";
                result += "</ruleset>";
                result += "</connection>";
                result += "</config>";
            }

            return result;
        }

        /// <summary>
        /// Logging in has two stages whose failures map to different error codes. Setting the token
        /// affects the whole process, not just this wrapper. Fetching the domain is the first call
        /// that really goes to the server, so credential, URL and reachability errors show up
        /// there.
        /// </summary>
        protected sealed override bool DoLogin()
        {
            try
            {
                UsernameToken credentials = new UsernameToken(_username, _password, PasswordOption.SendPlainText);
                UserContext.SetProcessSecurityToken(credentials);
            }
            catch (Exception exception)
            {
                throw new ICException(ErrorCode.LoginInvalidCredentials, "Invalid credentials", exception);
            }

            try
            {
                _connection = Factory.Connection.GetConnection(_server);
                _domain = Factory.Domain.FetchInstance(_connection, null, null);
            }
            catch (EngineRuntimeException exception)
            {
                // The credential failure is recognised by its exact message text, so a different
                // message wording would not be mapped to this code.
                if (exception.Message != null && exception.Message == "The user is not authenticated.")
                    throw new ICException(ErrorCode.LoginInvalidCredentials, "Invalid credentials", exception);

                Exception? inner = exception.InnerException;
                if (inner is UriFormatException)
                    throw new ICException(ErrorCode.LoginInvalidUrl, "Invalid URL", exception);

                // An HTTP 404 from the server is reported as an unavailable server. Other engine
                // exceptions fall through to the final return, which reports whether both the
                // connection and the domain were obtained.
                HttpWebResponse? response = (inner as WebException)?.Response as HttpWebResponse;
                if (response != null && response.StatusCode == HttpStatusCode.NotFound)
                    throw new ICException(ErrorCode.LoginInvalidServer, "Unavailable server", exception);
            }

            return _connection != null && _domain != null;
        }

        protected sealed override bool DoInitialization()
        {
            return SetDatabases();
        }

        /// <summary>
        /// Each store's display name is used as both Id and Name, because DoConnection later
        /// matches the database parameter against DisplayName. Null entries are skipped, and the
        /// method always returns true.
        /// </summary>
        private bool SetDatabases()
        {
            IEnumerator iterator = _domain.ObjectStores.GetEnumerator();
            while (iterator.MoveNext())
            {
                IObjectStore store = (IObjectStore) iterator.Current;

                if (store == null) continue;

                Database database = new Database
                {
                    Id = store.DisplayName,
                    Name = store.DisplayName
                };

                _databases.Add(database);
            }

            return true;
        }

        [SuppressMessage("ReSharper", "IndexOutOfRangeException")]
        protected sealed override bool DoConnection()
        {
            if (!string.IsNullOrEmpty(_database))
            {
                IEnumerator iterator;
                try
                {
                    iterator = _domain.ObjectStores.GetEnumerator();
                }
                catch (Exception exception)
                {
                    throw new ICException(ErrorCode.LoginInvalidServer, "Unavailable server", exception);
                }

                try
                {
                    while (iterator.MoveNext())
                    {
                        IObjectStore store = (IObjectStore) iterator.Current;

                        // The comparison is ordinal and case-sensitive, unlike the
                        // case-insensitive check in SetParameter that decides whether to
                        // reconnect.
                        if (store == null || !_database.Equals(store.DisplayName)) continue;

                        _objectStore = store;
                        _root = Factory.Folder.FetchInstance(store, "/", null);
                        // Outside transactional mode the loop stops without a batch. Otherwise a
                        // batch with REFRESH mode is created on the domain for this connection.
                        if (!_transactional) break;
                        _batch = UpdatingBatch.CreateUpdatingBatchInstance(_domain, RefreshMode.REFRESH);
                        break;
                    }

                    return true;
                }
                catch (Exception exception)
                {
                    throw new ICException(ErrorCode.Internal, "Internal error", exception);
                }
            }
            throw new ICException(ErrorCode.ConnectionInvalidDatabase, "Invalid database");
        }

        /// <summary>
        /// In transactional mode the pending batch is committed before the domain is dropped.
        /// Because SetParameter calls DoLogout, changing the server, username or password also
        /// commits the batch.
        /// </summary>
        protected override void DoLogout()
        {
            if (IsLogged())
            {
                if (_transactional) _batch.UpdateBatch();
                _domain = null;
                _connection = null;
            }

            base.DoLogout();
        }

        protected override void DoReset()
        {
            // A new list is created rather than cleared, so any list handed out earlier by
            // GetDatabases is left as it was.
            _databases = new List<Database>();
            base.DoReset();
        }

        /// <summary>
        /// The id names the destination folder, as a GUID or a path. The document is created with
        /// class `type`, given one content element from the local file, checked in as a minor
        /// version with auto-classify, and saved. Only then is it filed under `name`. AUTO_UNIQUE
        /// asks the engine to make the name unique within the folder.
        /// </summary>
        public override bool Upload(string id, string name, string type, string path)
        {
            Logger.TraceVerbose($"FileNet.Wrapper.Upload:: \"{id}\" \"{name}\" \"{type}\" \"{path}\"");
            if (!Connect()) return false;

            IDocument document = Factory.Document.CreateInstance(_objectStore, type);
            IContentElementList contentList = Factory.ContentElement.CreateList();
            contentList.Add(CreateContentTransfer(path));

            document.ContentElements = contentList;
            document.Checkin(AutoClassify.AUTO_CLASSIFY, CheckinType.MINOR_VERSION);
            document.Save(RefreshMode.REFRESH);

            IFolder filing = GetFolderFromId(id);
            filing.File(document, AutoUniqueName.AUTO_UNIQUE, name, DefineSecurityParentage.DO_NOT_DEFINE_SECURITY_PARENTAGE)
                .Save(RefreshMode.NO_REFRESH);
            return true;
        }

        /// <summary>
        /// Only the first content element is written. If that element is not a content transfer,
        /// the method returns true without creating the target file.
        /// </summary>
        public override bool Download(string id, string target)
        {
            Logger.TraceVerbose($"FileNet.Wrapper.Download:: \"{id}\" \"{target}\"");

            if (!Connect()) return false;

            IDocument document = GetDocumentFromId(id);

            IContentElementList elementList = document.ContentElements;
            IContentTransfer? transfer = elementList[0] as IContentTransfer;

            if (transfer == null) return true;

            // File.Create overwrites an existing target. The loop copies 4096-byte chunks until
            // Read returns 0, which marks the end of the stream.
            using (Stream reader = transfer.AccessContentStream())
            using (Stream writer = File.Create(target))
            {
                byte[] buffer = new byte[4096];
                int bytesRead = reader.Read(buffer, 0, buffer.Length);
                while (bytesRead > 0)
                {
                    writer.Write(buffer, 0, bytesRead);
                    bytesRead = reader.Read(buffer, 0, buffer.Length);
                }
            }

            return true;
        }

        /// <summary>
        /// GetNode decides the kind of object. Only "Folder" takes the folder path, and every other
        /// type is deleted as a document. Delete() only marks the object, and the following Save
        /// sends the deletion.
        /// </summary>
        public override bool Delete(string id)
        {
            Logger.TraceVerbose($"FileNet.Wrapper.Delete:: \"{id}\"");

            if (!Connect()) return false;
            Node node = GetNode(id);

            if (node.Type.Equals("Folder"))
            {
                IFolder filing = GetFolderFromId(id);
                filing.Delete();
                filing.Save(RefreshMode.REFRESH);
            }
            else
            {
                IDocument document = GetDocumentFromId(id);
                document.Delete();
                document.Save(RefreshMode.REFRESH);
            }

            return true;
        }

        /// <summary>
        /// The id is tried first as a document and then as a folder. Each failed lookup is logged
        /// and ignored, so an id that matches neither, or a failed Connect, returns an empty Node.
        /// Type comes from walking the class hierarchy, not from which lookup succeeded.
        /// </summary>
        public override Node GetNode(string id)
        {
            Logger.TraceVerbose($"FileNet.Wrapper.GetNode:: \"{id}\"");

            Node node = new Node();
            if (!Connect()) return node;
            try
            {
                IDocument document = GetDocumentFromId(id);
                node.Id = id;
                node.Name = document.Name;
                if (IsAncestorOf(document.ClassDescription, "folder"))
                    node.Type = "Folder";
                else if (IsAncestorOf(document.ClassDescription, "document"))
                    node.Type = "Document";
                else
                    node.Type = "Unknown";
                return node;
            }
            catch (Exception e)
            {
                Logger.TraceException(e);
            }

            try
            {
                IFolder folder = GetFolderFromId(id);
                node.Id = id;
                node.Name = folder.Name;
                if (IsAncestorOf(folder.ClassDescription, "folder"))
                    node.Type = "Folder";
                else if (IsAncestorOf(folder.ClassDescription, "document"))
                    node.Type = "Document";
                else
                    node.Type = "Unknown";
                return node;
            }
            catch (Exception e)
            {
                Logger.TraceException(e);
            }

            return node;
        }

        public override List<Node> GetNodes(string id)
        {
            Logger.TraceVerbose($"FileNet.Wrapper.GetNodes:: \"{id}\"");

            List<Node> result = new List<Node>();
            if (!Connect()) return result;

            Config.Debug($"GetNodes:'{_objectStore.Name}' ID: {id}", null);

            // An empty id resolves to "/", and the root is then returned as a single "/" entry
            // instead of its children. With ShowFiles set, the root's documents are added as well.
            IFolder rootFolder = GetFolderFromId(id);
            if (!string.IsNullOrEmpty(id))
            {
                IFolderSet subFolders = rootFolder.SubFolders;
                IEnumerator iterator = subFolders.GetEnumerator();
                while (iterator.MoveNext())
                {
                    IFolder sub = (IFolder) iterator.Current;
                    // A subfolder is skipped only when its class's hidden flag is present and
                    // true. A missing flag counts as visible, unlike the class filter in
                    // GetObjectClasses.
                    if (sub != null)
                        if (sub.ClassDescription.IsHidden.HasValue)
                            if (sub.ClassDescription.IsHidden.Value)
                                continue;
                    // System folders are also skipped by name, case-insensitively, whatever their
                    // hidden flag says.
                    if (sub != null && "CodeModules".Equals(sub.FolderName, StringComparison.InvariantCultureIgnoreCase))
                        continue;
                    if ("Access Roles".Equals(sub.FolderName, StringComparison.InvariantCultureIgnoreCase)) continue;

                    Node node = new Node();
                    Config.Debug($"GetChild:{sub.FolderName}", null);
                    node.Id = sub.Id.ToString();
                    node.Name = sub.FolderName;
                    node.Path = sub.PathName;
                    if (IsAncestorOf(sub.ClassDescription, "folder"))
                        node.Type = "Folder";
                    else if (IsAncestorOf(sub.ClassDescription, "document"))
                        node.Type = "Document";
                    else
                        node.Type = "Unknown";
                    result.Add(node);
                }
            }
            else
            {
                result.Add(new Node {
                    Id = rootFolder.Id.ToString(),
                    Name = "/",
                    Path = rootFolder.PathName,
                    Type = "Folder"
                });
            }

            if (ShowFiles)
            {
                IDocumentSet docs = rootFolder.ContainedDocuments;
                IEnumerator iterator = docs.GetEnumerator();
                while (iterator.MoveNext())
                {
                    IDocument doc = (IDocument) iterator.Current;
                    Node node = new Node();
                    Config.Debug($"GetChild:{doc.Name}", null);
                    node.Id = doc.Id.ToString();
                    node.Name = doc.Name;
                    // For documents, Path holds only the document name, not a full path as it does
                    // for folders.
                    node.Path = doc.Name;
                    if (IsAncestorOf(doc.ClassDescription, "folder"))
                        node.Type = "Folder";
                    else if (IsAncestorOf(doc.ClassDescription, "document"))
                        node.Type = "Document";
                    else
                        node.Type = "Unknown";
                    result.Add(node);
                }
            }

            return result;
        }

        /// <summary>
        /// Always offers the same two types, whatever the id. They are the two names that AddObject
        /// and the IsAncestorOf checks recognise.
        /// </summary>
        public override List<ObjectType> GetObjectTypes(string id)
        {
            Logger.TraceVerbose($"FileNet.Wrapper.GetObjectTypes:: \"{id}\"");

            if (!Connect()) return new List<ObjectType>();

            List<ObjectType> result = new List<ObjectType>();
            result.Add(new ObjectType {
                Id = "folder",
                Name = "folder"
            });
            result.Add(new ObjectType {
                Id = "document",
                Name = "document"
            });

            return result;
        }

        /// <summary>
        /// The id is the object type, or the symbolic name of any class, that classes must descend
        /// from. It falls back to the ObjectType setting and throws when both are empty.
        /// </summary>
        public override List<ObjectClass> GetObjectClasses(string id)
        {
            Logger.TraceVerbose($"FileNet.Wrapper.GetObjectClasses:: \"{id}\"");

            List<ObjectClass> result = new List<ObjectClass>();
            if (!Connect()) return result;

            id = string.IsNullOrEmpty(id) ? ObjectType : id;
            if (string.IsNullOrEmpty(id)) throw new ICException(ErrorCode.InvalidParameter, "Invalid parameter", "Object type expected");

            IClassDescriptionSet set = _objectStore.ClassDescriptions;
            foreach (IClassDescription cd in set)
            {
                // A class is listed only when all three flags are present, it allows instances, it
                // is persistent and it is not hidden. A missing flag excludes the class.
                if (!cd.AllowsInstances.HasValue) continue;
                if (!cd.AllowsInstances.Value) continue;
                if (!cd.IsPersistent.HasValue) continue;
                if (!cd.IsPersistent.Value) continue;
                if (!cd.IsHidden.HasValue) continue;
                if (cd.IsHidden.Value) continue;

                if (string.IsNullOrEmpty(id))
                {
                    if (IsAncestorOf(cd, "folder") || IsAncestorOf(cd, "document"))
                        result.Add(new ObjectClass {
                            Id = cd.SymbolicName,
                            Name = cd.Name
                        });

                    continue;
                }

                // The class itself counts as a match. For example, with id "document", both
                // Document and a subclass whose superclass chain reaches Document are listed.
                if (IsAncestorOf(cd, id)) result.Add(new ObjectClass {
                    Id = cd.SymbolicName,
                    Name = cd.Name
                });
            }

            return result;
        }

        public override List<Database> GetDatabases()
        {
            Logger.TraceVerbose("FileNet.Wrapper.GetDatabases::");

            // The list is filled during initialization, so it is there before an object store is chosen.
            return IsInitialized() ? _databases : new List<Database>();
        }

        /// <summary>
        /// The id is a class GUID or symbolic name, falling back to the ObjectClass setting. The
        /// property filter matches CreateIndexCard's, so every field listed here can be filled when
        /// objects are created.
        /// </summary>
        public override List<IndexField> GetIndexFields(string id)
        {
            Logger.TraceVerbose($"FileNet.Wrapper.GetIndexFields:: \"{id}\"");

            List<IndexField> result = new List<IndexField>();
            if (!Connect()) return result;

            id = string.IsNullOrEmpty(id) ? ObjectClass : id;
            if (string.IsNullOrEmpty(id)) throw new ICException(ErrorCode.InvalidParameter, "Invalid parameter", "Object class expected");

            IClassDescription cd = GetClassDescriptionFromId(id);
            IPropertyDescriptionList propertyList = cd.PropertyDescriptions;
            foreach (IPropertyDescription propertyDescription in propertyList)
            {
                // A property is kept only when its hidden, read-only, system-owned and
                // system-generated flags are all present and false.
                if (!propertyDescription.IsHidden.HasValue) continue;
                if (propertyDescription.IsHidden.Value) continue;
                if (!propertyDescription.IsReadOnly.HasValue) continue;
                if (propertyDescription.IsReadOnly.Value) continue;
                if (!propertyDescription.IsSystemOwned.HasValue) continue;
                if (propertyDescription.IsSystemOwned.Value) continue;
                if (!propertyDescription.IsSystemGenerated.HasValue) continue;
                if (propertyDescription.IsSystemGenerated.Value) continue;

                IndexField field = new IndexField {Id = propertyDescription.SymbolicName};

                switch (propertyDescription.DataType)
                {
                    case TypeID.OBJECT:
                        // Inside the switch, `continue` moves on to the next property, so
                        // object-valued properties never appear in the result.
                        continue;
                    case TypeID.LONG:
                        field.Type = "Integer";
                        break;
                    case TypeID.DATE:
                        field.Type = "DateTime";
                        break;
                    case TypeID.DOUBLE:
                        field.Type = "float";
                        break;
                    case TypeID.BINARY:
                        field.Type = "binary";
                        break;
                    case TypeID.BOOLEAN:
                        field.Type = "Boolean";
                        break;
                    case TypeID.GUID:
                        field.Type = "Guid";
                        break;
                    case TypeID.STRING:
                        field.Type = "String";
                        break;
                    // Data types not listed above are offered as String. CreateIndexCard likewise
                    // stores them as plain text.
                    default:
                        field.Type = "String";
                        break;
                }

                field.Name = propertyDescription.DisplayName;
                // A missing IsValueRequired flag counts as not required.
                field.Required = propertyDescription.IsValueRequired.HasValue && propertyDescription.IsValueRequired.Value;
                result.Add(field);
            }

            return result;
        }

        /// <summary>
        /// Applies each rule of the ruleset in order. Folder rules move the ruleset's current
        /// folder, so later rules nest under it. Document rules create or update a document in that
        /// folder. Returns true when any rule reports success. An unknown object type throws.
        /// </summary>
        public override bool AddObject<T>(T ruleSetBase, Base.Evaluator evaluator, Dictionary<string, string> fields, IEnumerable<string> files)
        {
            Logger.TraceVerbose("FileNet.Wrapper.AddObject::");
            bool result = false;

            // The files are turned into a list once, so that every document rule can enumerate
            // them again.
            IList<string> listOfFiles = files as IList<string> ?? files.ToList();

            Config.RuleSet ruleSet = ruleSetBase as Config.RuleSet;
            if (ruleSet == null)
                throw new ICException(ErrorCode.Internal, "Internal error", "Provided ruleset is incompatible");

            // The first rule starts at the store root unless the caller has already placed the
            // context in a folder.
            if (ruleSet.Context.CurrentNode == null)
                ruleSet.Context.CurrentNode = _root;

            foreach (Base.RuleBase ruleBase in ruleSet.Rules)
            {
                Config.Rule rule = (Config.Rule) ruleBase;
                if (rule.ObjectType.Equals("folder", StringComparison.InvariantCultureIgnoreCase))
                {
                    if (CreateFolder(ruleSet, rule, evaluator, fields))
                        result = true;
                }
                else if (rule.ObjectType.Equals("document", StringComparison.InvariantCultureIgnoreCase))
                {
                    if (CreateObject(ruleSet, rule, evaluator, fields, listOfFiles))
                        result = true;
                }
                else
                {
                    throw new ICException(ErrorCode.InvalidObjectType, "Invalid object type",
                        $"Invalid object type '{rule.ObjectType}'");
                }
            }

            // Clearing the current folder makes the next call start again from the root.
            ruleSet.Context.CurrentNode = null;
            return result;
        }

        /// <summary>
        /// A non-empty rule path first moves the current folder to that path. The name expression
        /// defaults to "name" and is evaluated against the fields. A folder that already exists
        /// only becomes the current folder, and its properties are not changed. A new one is given
        /// properties, placed under the current folder, saved, traced and made current.
        /// </summary>
        private bool CreateFolder(Config.RuleSet ruleSet, Config.Rule rule, Base.Evaluator evaluator,
            Dictionary<string, string> fields)
        {
            if (rule.Path.Length > 0)
                ruleSet.Context.CurrentNode = Factory.Folder.FetchInstance(_objectStore, rule.Path, null);
            string objectName = rule.Name.Length > 0 ? rule.Name : "name";
            objectName = evaluator.Evaluate(objectName, fields);

            bool found;
            IFolder? fileting;
            // With anchor 1, the evaluated name is used as the object Id of an existing folder
            // instead of a child name.
            if (rule.Anchor == 1)
            {
                fileting = Factory.Folder.GetInstance(_objectStore, "Folder", new Id(objectName));
                found = fileting != null;
                if (rule.Overwrite == Base.ConfigBase.OverWrite.Fail && found)
                    throw new ICException(ErrorCode.AddObjectAlreadyExists, "Folder already exists",
                        $"{objectName} already exists");
            }
            else
            {
                // For example, with the current folder at "/Archive" and a name evaluating to
                // "Invoices", this looks for "/Archive/Invoices". If it is missing, a new folder
                // of the rule's class is created for it.
                fileting = Find(ruleSet.Context.CurrentNode, objectName);
                found = fileting != null;
                if (rule.Overwrite == Base.ConfigBase.OverWrite.Fail && found)
                    throw new ICException(ErrorCode.AddObjectAlreadyExists, "Folder already exists",
                        $"{objectName} already exists");
                if (fileting == null) 
                    fileting = Factory.Folder.CreateInstance(_objectStore, rule.ObjectClass);
            }

            if (found)
            {
                ruleSet.Context.CurrentNode = fileting;
                return true;
            }

            CreateIndexCard(rule, evaluator, fields, fileting);
            // The parent is the current folder as it was before this rule, so the new folder is
            // created next to any folder the rule path pointed at.
            fileting.Parent = ruleSet.Context.CurrentNode;
            fileting.FolderName = objectName;
            fileting.Save(RefreshMode.REFRESH);
            if(_transactional) _batch.Add(fileting, null);
            ruleSet.Context.CurrentNode = fileting;
            Config.SaveTrace(ruleSet.Id, rule.Id);
            return true;
        }

        /// <summary>
        /// Creates or updates one document per rule, carrying all the given files as content. A
        /// trace already saved for the same ruleset, rule and evaluated name turns the rule into a
        /// no-op that reports success. Names longer than 255 characters throw. An existing document
        /// gets a new version through checkout and checkin. A new one is checked in and filed into
        /// the current folder.
        /// </summary>
        [SuppressMessage("ReSharper", "PossibleNullReferenceException")]
        private bool CreateObject(Config.RuleSet ruleSet, Config.Rule rule, Base.Evaluator evaluator,
            Dictionary<string, string> fields, IEnumerable<string> files)
        {
            if (rule.Path.Length > 0)
                ruleSet.Context.CurrentNode = Factory.Folder.FetchInstance(_objectStore, rule.Path, null);
            string objectName = rule.Name.Length > 0 ? rule.Name : "name";

            // The file-related variables are reset to empty strings before the name is evaluated,
            // so values left over from an earlier call do not leak into the name.
            evaluator.Variables["counter"] = "";
            evaluator.Variables["filename"] = "";

            IList<string> listOfFiles = files as IList<string> ?? files.ToList();
            evaluator.Variables["filepath"] = "";
            evaluator.Variables["extension"] = "";

            objectName = evaluator.Evaluate(objectName, fields);

            // Pairs with SaveTrace at the end of this method, so a document saved by an earlier
            // run of the same rule is not added again.
            if (Config.FindTrace(ruleSet.Id, rule.Id, objectName)) return true;

            bool isFound;
            IDocument? document = null;
            if (objectName.Length > 255)
                throw new ICException(ErrorCode.AddObjectInvalidFileName, "Invalid object name",
                    $"Object name too long (>255): '{objectName}'");

            // With anchor 1, a lookup by Id happens only when the name looks like an Id. Otherwise
            // the document stays null and is treated as new.
            if (rule.Anchor == 1)
            {
                if (Id.IsId(objectName))
                    document = Factory.Document.GetInstance(_objectStore, "Document", new Id(objectName));
                isFound = document != null;
                if (rule.Overwrite == Base.ConfigBase.OverWrite.Fail && isFound)
                    throw new ICException(ErrorCode.AddObjectAlreadyExists, "Object already exists",
                        $"{objectName} already exists");
            }
            else
            {
                try
                {
                    // The parent path is the rule path if one is set, otherwise the current
                    // folder's path. If it is an Id, it is replaced by that folder's path. For
                    // example, current folder "/Archive/Invoices" and name "A1" fetch
                    // "/Archive/Invoices/A1". Any failure is logged and counts as not found.
                    string parentPath = (string.IsNullOrEmpty(rule.Path) && ruleSet.Context.CurrentNode != null)
                        ? ruleSet.Context.CurrentNode.PathName
                        : rule.Path;

                    if (Id.IsId(parentPath))
                    {
                        IFolder parentFolder = GetFolderFromId(parentPath);
                        if (!string.IsNullOrEmpty(parentFolder?.PathName))
                            parentPath = parentFolder.PathName;
                    }

                    document = Factory.Document.FetchInstance(_objectStore, parentPath + "/" + objectName, null);
                }
                catch (Exception e)
                {
                    Logger.TraceException(e);
                }
                isFound = document != null;
                if (rule.Overwrite == Base.ConfigBase.OverWrite.Fail && isFound)
                    throw new ICException(ErrorCode.AddObjectAlreadyExists, "Object already exists",
                        $"{objectName} already exists");
            }

            // A document that was not found is created with the rule's class and is filed only
            // after check-in, further down.
            if (!isFound) document = Factory.Document.CreateInstance(_objectStore, rule.ObjectClass);

            // Properties are set before the content is attached. For an existing document they are
            // set on the current version, which is then saved with the checkout.
            CreateIndexCard(rule, evaluator, fields, document);
            var contentList = Factory.ContentElement.CreateList();
            foreach (string fileName in listOfFiles)
            {
                contentList.Add(CreateContentTransfer(fileName));
            }

            // An existing document is made a standard document and checked out exclusively. The
            // new content goes on the reservation object, which is checked in as a minor version
            // when Checkin is above 0 and as a major version otherwise. The original and the
            // reservation are each saved, and each is added to the batch in transactional mode.
            if (isFound)
            {
                document.CompoundDocumentState = CompoundDocumentState.STANDARD_DOCUMENT;
                document.Checkout(ReservationType.EXCLUSIVE, null, null, null);
                document.Save(RefreshMode.REFRESH);
                if (_transactional) _batch.Add(document, null);
                IDocument? doc = (IDocument) document.Reservation;
                doc.ContentElements = contentList;
                AutoClassify autoClassify =
                    rule.AutoClassify ? AutoClassify.AUTO_CLASSIFY : AutoClassify.DO_NOT_AUTO_CLASSIFY;
                doc.Checkin(autoClassify, rule.Checkin > 0 ? CheckinType.MINOR_VERSION : CheckinType.MAJOR_VERSION);
                doc.Save(RefreshMode.REFRESH);
                if (_transactional) _batch.Add(doc, null);

            }
            else
            {
                document.ContentElements = contentList;
                AutoClassify autoClassify =
                    rule.AutoClassify ? AutoClassify.AUTO_CLASSIFY : AutoClassify.DO_NOT_AUTO_CLASSIFY;
                document.Checkin(autoClassify,
                    rule.Checkin > 0 ? CheckinType.MINOR_VERSION : CheckinType.MAJOR_VERSION);
                document.Save(RefreshMode.REFRESH);
                // Only new documents are filed. AUTO_UNIQUE lets the engine pick a unique
                // containment name if objectName is already taken in the folder.
                ruleSet.Context.CurrentNode.File(document, AutoUniqueName.AUTO_UNIQUE, objectName,
                    DefineSecurityParentage.DO_NOT_DEFINE_SECURITY_PARENTAGE).Save(RefreshMode.NO_REFRESH);
                if (_transactional) _batch.Add(document, null);
            }

            Config.SaveTrace(ruleSet.Id, rule.Id, objectName);
            return true;
        }


        /// <summary>
        /// Property metadata comes from the rule's class, not from the object's own class. Values
        /// are only set on the object, and the caller saves them. Only properties passing the same
        /// filter as GetIndexFields can be written.
        /// </summary>
        private void CreateIndexCard(Config.Rule rule, Base.Evaluator evaluator, Dictionary<string, string> fields,
            IEngineObject objectToCreate)
        {
            IClassDescription cd = Factory.ClassDescription.FetchInstance(_objectStore, rule.ObjectClass, null);
            IPropertyDescriptionList propertyList = cd.PropertyDescriptions;
            foreach (IPropertyDescription pr in propertyList)
            {
                if (!pr.IsHidden.HasValue) continue;
                if (pr.IsHidden.Value) continue;
                if (!pr.IsReadOnly.HasValue) continue;
                if (pr.IsReadOnly.Value) continue;
                if (!pr.IsSystemOwned.HasValue) continue;
                if (pr.IsSystemOwned.Value) continue;
                if (!pr.IsSystemGenerated.HasValue) continue;
                if (pr.IsSystemGenerated.Value) continue;
                if (pr.DataType == TypeID.OBJECT) continue;

                foreach (var field in rule.Fields)
                {
                    // Rule field labels must equal the property's symbolic name exactly, including
                    // case, and the break at the end of the loop means only the first matching
                    // field is used.
                    if (!field.Label.Equals(pr.SymbolicName)) continue;
                    string? data;
                    try
                    {
                        data = evaluator.Evaluate(field.Value, fields);
                    }
                    catch (Exception exception)
                    {
                        Config.Warn(ErrorCode.EvaluatorError, $"Invalid expression '{field.Value}'", exception);
                        data = null;
                    }

                    if (data == null) continue;
                    // Any property whose cardinality is not single takes a list. The evaluated
                    // text is split on ';', so "a;b;c" for a string list property becomes three
                    // entries, each converted according to the data type.
                    if (pr.Cardinality != Cardinality.SINGLE)
                    {
                        string[] values = data.Split(';');
                        switch (pr.DataType)
                        {
                            case TypeID.OBJECT: break;
                            case TypeID.LONG:
                                IInteger32List integer32List = Factory.Integer32List.CreateList();
                                foreach (string value in values)
                                {
                                    integer32List.Add(Convert.ToInt32(value));
                                }
                                objectToCreate.Properties[field.Label] = integer32List;
                                break;
                            case TypeID.DATE:
                                IDateTimeList dateList = Factory.DateTimeList.CreateList();
                                foreach (string value in values)
                                {
                                    dateList.Add(Tools.CreateDateTime(value));
                                }
                                objectToCreate.Properties[field.Label] = dateList;
                                break;
                            case TypeID.DOUBLE:
                                IFloat64List floatList = Factory.Float64List.CreateList();
                                foreach (string value in values)
                                {
                                    // NumberStyles.Currency accepts currency symbols, thousands
                                    // separators and parentheses, so formatted amounts can be
                                    // parsed.
                                    floatList.Add(Tools.CreateFloat(value, NumberStyles.Currency));
                                }
                                objectToCreate.Properties[field.Label] = floatList;
                                break;
                            case TypeID.BOOLEAN:
                                IBooleanList booleanList = Factory.BooleanList.CreateList();
                                foreach (string value in values)
                                {
                                    booleanList.Add(Tools.CreateLogical(value));
                                }
                                objectToCreate.Properties[field.Label] = booleanList;
                                break;
                            case TypeID.GUID:
                                IIdList idList = Factory.IdList.CreateList();
                                foreach (string value in values)
                                {
                                    idList.Add(Tools.CreateGuid(value));
                                }
                                objectToCreate.Properties[field.Label] = idList;
                                break;
                            // Binary properties receive the evaluated text unchanged, in the same
                            // way as strings.
                            case TypeID.BINARY:
                            case TypeID.STRING:
                                IStringList stringList = Factory.StringList.CreateList();
                                foreach (string value in values)
                                {
                                    stringList.Add(value);
                                }
                                objectToCreate.Properties[field.Label] = stringList;
                                break;
                            default:
                                IStringList defaultList = Factory.StringList.CreateList();
                                foreach (string value in values)
                                {
                                    defaultList.Add(value);
                                }
                                objectToCreate.Properties[field.Label] = defaultList;
                                break;
                        }
                    }
                    else
                    {
                        string value = data;
                        switch (pr.DataType)
                        {
                            case TypeID.OBJECT: break;
                            case TypeID.LONG:
                                objectToCreate.Properties[field.Label] = Convert.ToInt32(value);
                                break;
                            case TypeID.DATE:
                                objectToCreate.Properties[field.Label] = Tools.CreateDateTime(value);
                                break;
                            case TypeID.DOUBLE:
                                objectToCreate.Properties[field.Label] = Tools.CreateDouble(value, NumberStyles.Currency);
                                break;
                            case TypeID.BOOLEAN:
                                objectToCreate.Properties[field.Label] = Tools.CreateLogical(value);
                                break;
                            case TypeID.GUID:
                                objectToCreate.Properties[field.Label] = new Id(Tools.CreateGuid(value));
                                break;
                            case TypeID.BINARY:
                            case TypeID.STRING:
                                objectToCreate.Properties[field.Label] = value;
                                break;
                            default:
                                objectToCreate.Properties[field.Label] = value;
                                break;
                        }
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// The whole file is read into memory before the content is handed to the engine. The
        /// retrieval name is the file name without its folder, and the MIME type comes from the
        /// lowercased extension. For example, "Scan.PDF" keeps the name "Scan.PDF" and looks up
        /// ".pdf".
        /// </summary>
        private IContentTransfer CreateContentTransfer(string fileName)
        {
            FileInfo info = new FileInfo(fileName);
            IContentTransfer contentTransfer = Factory.ContentTransfer.CreateInstance();
            Stream streamFile = new MemoryStream(Tools.ReadContentFromFile(fileName));
            contentTransfer.SetCaptureSource(streamFile);
            contentTransfer.RetrievalName = info.Name;
            contentTransfer.ContentType = Tools.GetMimeTypeFromFileExtension(Path.GetExtension(fileName).ToLower());
            return contentTransfer;
        }

        /// <summary>
        /// Compares the class's symbolic name, and then each superclass's in turn, without regard
        /// to case. The walk stops with false when it runs out of superclasses. For example, a
        /// class whose superclass is Document matches "document".
        /// </summary>
        private static bool IsAncestorOf(IClassDescription cd, string name)
        {
            if (cd == null) return false;

            return name.Equals(cd.SymbolicName, StringComparison.OrdinalIgnoreCase) ||
                   IsAncestorOf(cd.SuperclassDescription, name);
        }

        /// <summary>
        /// Looks for a direct child of root by path. Any exception, including a missing folder, is
        /// logged and returned as null, which CreateFolder treats as not found.
        /// </summary>
        private IFolder? Find(IFolder root, string name)
        {
            try
            {
                return Factory.Folder.FetchInstance(_objectStore, root.PathName + "/" + name, null);
            }
            catch (Exception e)
            {
                Logger.TraceException(e);
            }

            return null;
        }

        /// <summary>
        /// A GUID is fetched by Id. Anything else is treated as a path: an empty id becomes "/" and
        /// a leading slash is added, so "Archive" becomes "/Archive". A null result throws, and
        /// GetNode relies on that exception to try the next lookup.
        /// </summary>
        private IFolder GetFolderFromId(string id)
        {
            IFolder? result;
            if (Tools.IsGuid(id))
                result = Factory.Folder.FetchInstance(_objectStore, new Id(new Guid(id)), null);
            else
            {
                if (string.IsNullOrEmpty(id)) id = "/";
                if (!id.StartsWith("/")) id = $"/{id}";
                result = Factory.Folder.FetchInstance(_objectStore, id, null);
            }
            if(result == null) throw new Exception("No folder found with id " + id);
            return result;
        }
        
        /// <summary>
        /// Resolves the id in the same way as GetFolderFromId, but for documents. GetNode tries
        /// this first and falls back to the folder lookup when it throws.
        /// </summary>
        private IDocument GetDocumentFromId(string id)
        {
            IDocument? result;
            if (Tools.IsGuid(id))
                result = Factory.Document.FetchInstance(_objectStore, new Id(new Guid(id)), null);
            else
            {
                if (string.IsNullOrEmpty(id)) id = "/";
                if (!id.StartsWith("/")) id = $"/{id}";
                result = Factory.Document.FetchInstance(_objectStore, id, null);
            }
            if(result == null) throw new Exception("No document not found with id " + id);
            return result;
        }

        /// <summary>
        /// A GUID is fetched by Id, and any other text is used as a class symbolic name.
        /// </summary>
        private IClassDescription GetClassDescriptionFromId(string id)
        {
            IClassDescription? result = Tools.IsGuid(id)
                ? Factory.ClassDescription.FetchInstance(_objectStore, new Id(new Guid(id)), null)
                : Factory.ClassDescription.FetchInstance(_objectStore, id, null);
            if(result == null) throw new Exception("No class description found for id " + id);
            return result;
        }

        /// <summary>
        /// Holds one nullable folder reference as mutable public state.
        /// </summary>
        public class Context {
            public IFolder? CurrentNode;
        }
    }
}
