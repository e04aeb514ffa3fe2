/*
 * Creates folders and documents in a repository through a RepositoryAccess session, following a
 * rule set, and lets callers browse folders, templates, fields, tags and list values. Connection
 * settings arrive through SetParameter, and any change to a setting closes the current session.
 * DoLogin then opens a session from the stored settings. AddObject runs the rules in order, and
 * they share one current folder id held in ruleSet.Context.CurrentNode. Each created folder
 * becomes the parent for the rules after it. For each object, the rule's evaluated field
 * expressions fill a template (index card) and its "#id" fields assign tags. The browsing methods
 * call Connect first and return an empty result when it returns false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RepositoryAccess = Laserfiche.RepositoryAccess;
using DocumentServices = Laserfiche.DocumentServices;

namespace DrareNo.Laserfiche
{
    internal class Wrapper : Base.Wrapper
    {
        /// <summary>
        /// Null until DoLogin creates it; DoLogout closes it and sets it back to null. Every
        /// repository call in this class passes this session.
        /// </summary>
        private RepositoryAccess.Session _session;
        /// <summary>
        /// The connection settings start as empty strings, and SetParameter can set them to null.
        /// DoLogin treats null and empty the same way.
        /// </summary>
        private string _server = "";
        private string _username = "";
        private string _password = "";
        /// <summary>
        /// In a tenant login, DoLogin overwrites this with the repository name reported by the new
        /// session. GetNodes and GetNode use it as the root folder's display name.
        /// </summary>
        private string _database = "";
        private string _tenant = "";
        /// <summary>
        /// Shared state for one rule set: the folder under which the next rule creates its object.
        /// </summary>
        public class Context
        {
            /// <summary>
            /// The repository entry id written as a decimal string, for example "42". CreateFolder
            /// and CreateDocument do nothing and return false when it does not parse as an int.
            /// </summary>
            public string CurrentNode;
        }

        /// <summary>
        /// Only hands the configuration to the base class; no session is opened here.
        /// </summary>
        public Wrapper(Base.ConfigBase config)
            : base(config)
        {
        }

        /// <summary>
        /// The base class gets the label first, and only labels it rejects are matched here,
        /// ignoring case. Returns false for any label neither side knows. A changed value logs out
        /// so that the next login uses the new settings.
        /// </summary>
        public override bool SetParameter(string label, string value)
        {
            Logger.TraceVerbose($"Laserfiche.Wrapper.SetParameter:: \"{label}\"");

            if (base.SetParameter(label, value))
                return true;
            else if (label.Equals("server", StringComparison.InvariantCultureIgnoreCase))
            {
                // Null always forces a logout, and so does a value that differs from the stored
                // one other than by case. For example, "SRV01" after "srv01" keeps the session.
                if (value == null || !value.Equals(_server, StringComparison.InvariantCultureIgnoreCase))
                    DoLogout();
                _server = value;
                return true;
            }
            else if (label.Equals("username", StringComparison.InvariantCultureIgnoreCase))
            {
                if (value == null || !value.Equals(_username, StringComparison.InvariantCultureIgnoreCase))
                    DoLogout();
                _username = value;
                return true;
            }
            else if (label.Equals("password", StringComparison.InvariantCultureIgnoreCase))
            {
                // Unlike the other settings, the password is compared ordinally, so a change in
                // case alone also forces a logout.
                if (value == null || !value.Equals(_password, StringComparison.Ordinal))
                    DoLogout();
                _password = value;
                return true;
            }
            else if (label.Equals("database", StringComparison.InvariantCultureIgnoreCase))
            {
                if (value == null || !value.Equals(_database, StringComparison.InvariantCultureIgnoreCase))
                    DoLogout();
                _database = value;
                return true;
            }
            else if (label.Equals("tenant", StringComparison.InvariantCultureIgnoreCase))
            {
                if (value == null || !value.Equals(_tenant, StringComparison.InvariantCultureIgnoreCase))
                    DoLogout();
                _tenant = value;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Runs every rule of the set in order and always returns true; failures come out only as
        /// exceptions. The results of CreateFolder and CreateDocument are not checked.
        /// </summary>
        public override bool AddObject<T>(T ruleSetBase, Base.Evaluator evaluator, Dictionary<string, string> fields, IEnumerable<string> files)
        {
            Logger.TraceVerbose($"Laserfiche.Wrapper.AddObject::");

            // files is read once into a list. If it is already an IList, that instance is passed
            // on instead of the copy.
            List<string> flist = files.ToList();
            IList<string> lfiles = (files as IList<string>) ?? flist.ToList();

            // Only this module's RuleSet type is accepted; any other implementation is rejected
            // with an internal error.
            Config.RuleSet ruleSet = ruleSetBase as Config.RuleSet;
            if (ruleSet == null)
                throw new ICException(ErrorCode.GenericUnhandledException, "Internal error", "Provided ruleset is incompatible");

            foreach (Base.RuleBase ruleBase in ruleSet.Rules)
            {
                Config.Rule rule = (Config.Rule)ruleBase;

                // A rule with a Path starts at that folder id; otherwise it inherits the folder
                // left by the previous rule. For example, if rule 1 creates folder "A" under "12",
                // rule 2 with no Path lands inside "A".
                if (!string.IsNullOrEmpty(rule.Path))
                    ruleSet.Context.CurrentNode = rule.Path;
                // When no rule has given a folder yet, the root folder's id from GetNode("") is
                // used.
                if (string.IsNullOrEmpty(ruleSet.Context.CurrentNode))
                    ruleSet.Context.CurrentNode = GetNode("").Id;

                // The comparison is ordinal and case-sensitive, so only "Folder" creates a folder;
                // any other value, including "folder", creates a document.
                if (rule.ObjectType == "Folder")
                {
                    CreateFolder(ruleSet, rule, evaluator, fields, lfiles);
                }
                else
                {
                    CreateDocument(ruleSet, rule, evaluator, fields, lfiles);
                }
            }

            return true;
        }

        /// <summary>
        /// Evaluates the folder name, finds or creates the folder under the current node according
        /// to rule.Overwrite, and moves the current node into it. It then applies a template and
        /// tags, and returns false only when the current node is not numeric.
        /// </summary>
        private bool CreateFolder(Config.RuleSet ruleSet, Config.Rule rule, Base.Evaluator evaluator, Dictionary<string, string> fields, IEnumerable<string> files)
        {
            // A rule without a Name evaluates the literal expression "name" against the fields.
            string name = string.IsNullOrEmpty(rule.Name) ? "name" : rule.Name;
            name = evaluator.Evaluate(name, fields);

            int nodeId;
            if (int.TryParse(ruleSet.Context.CurrentNode, out nodeId))
            {
                RepositoryAccess.FolderInfo parent = RepositoryAccess.Folder.GetFolderInfo(nodeId, _session);
                bool folderExists = true;
                RepositoryAccess.FolderInfo folder = null;
                // A lookup by name under the parent decides whether the folder exists; only
                // ObjectNotFoundException counts as absent, and any other error propagates.
                try
                {
                    folder = RepositoryAccess.Folder.GetFolderInfo(parent, name, _session);
                }
                catch (RepositoryAccess.ObjectNotFoundException)
                {
                    folderExists = false;
                }
                if (folderExists)
                {
                    // Never throws; Ignore and IfExists reuse the folder and stop; Update reuses
                    // it and goes on to set the template and tags. Replace creates with AsGiven
                    // naming, and Rename lets the library pick a free name.
                    switch (rule.Overwrite)
                    {
                        case Base.ConfigBase.OverWrite.Never:
                            throw new ICException(ErrorCode.NotOverwritingObject, "Folder already exists");
                        case Base.ConfigBase.OverWrite.Ignore:
                        case Base.ConfigBase.OverWrite.IfExists:
                            // The existing folder still becomes the current node, so later rules
                            // nest inside it, but its template and tags are left alone.
                            ruleSet.Context.CurrentNode = folder.Id.ToString();
                            Config.Debug("Folder already exists");
                            return true;
                        case Base.ConfigBase.OverWrite.Replace:
                            nodeId = RepositoryAccess.Folder.Create(parent, name, RepositoryAccess.EntryNameOption.AsGiven, _session);
                            break;
                        case Base.ConfigBase.OverWrite.Update:
                            nodeId = folder.Id;
                            break; ;
                        case Base.ConfigBase.OverWrite.Rename:
                            nodeId = RepositoryAccess.Folder.Create(parent, name, RepositoryAccess.EntryNameOption.AutoRename, _session);
                            break; ;
                    }
                }
                else
                {
                    nodeId = RepositoryAccess.Folder.Create(parent, name, RepositoryAccess.EntryNameOption.AsGiven, _session);
                }
                // From here nodeId is the folder that was created or reused, and it is re-read by
                // id so the template and tags are applied to that entry.
                ruleSet.Context.CurrentNode = nodeId.ToString();
                folder =  RepositoryAccess.Folder.GetFolderInfo(nodeId, _session);

                if (!string.IsNullOrEmpty(rule.ObjectClass))
                {
                    int classId;
                    if (int.TryParse(rule.ObjectClass, out classId))
                    {
                        if (classId >= 0)
                        {
                            RepositoryAccess.TemplateInfo templateInfo = RepositoryAccess.Template.GetInfo(classId, _session);
                            var fv = CreateIndexCard(templateInfo, rule, evaluator, fields);
                            // SetTemplate only changes the in-memory info; the Save call on the
                            // next line writes the template and its field values to the
                            // repository.
                            folder.SetTemplate(templateInfo.Name, fv);
                            folder.Save();
                        }
                    }
                }

                // Fields labelled "#" followed by a tag id assign that tag with an empty comment,
                // for example "#7" assigns tag 7. The field's value is not used, and labels like
                // "#abc" are skipped.
                var tagFields = rule.Fields.Where(f => f.Label.StartsWith("#"));
                foreach (Base.Field field in tagFields)
                {
                    string tagName = field.Label.Substring(1);
                    int tagId;
                    if (int.TryParse(tagName, out tagId))
                    {
                        var tag = RepositoryAccess.Tag.GetInfo(tagId, _session);
                        if(tag != null)
                            folder.AssignTag(tag, "");
                    }
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Evaluates the document name, finds or creates the document in the current folder
        /// according to rule.Overwrite, then sets its template and imports the files while holding
        /// a lock. It assigns tags last. Unlike CreateFolder, it leaves the current node unchanged,
        /// so documents from successive rules share a folder.
        /// </summary>
        private bool CreateDocument(Config.RuleSet ruleSet, Config.Rule rule, Base.Evaluator evaluator, Dictionary<string, string> fields, IEnumerable<string> files)
        {
            string name = string.IsNullOrEmpty(rule.Name) ? "name" : rule.Name;

            List<string> flist = files.ToList();
            // The first file's name and extension are exposed as evaluator variables before the
            // name is evaluated, so a name expression can refer to them. With no files both are
            // empty strings.
            evaluator.Variables["filename"] = flist.Any() ? Path.GetFileName(flist.First()) : "";
            evaluator.Variables["extension"] = flist.Any() ? GetFileExtension(flist.First()) : "";
            name = evaluator.Evaluate(name, fields);

            int nodeId;
            if (int.TryParse(ruleSet.Context.CurrentNode, out nodeId))
            {
                RepositoryAccess.FolderInfo folderInfo = RepositoryAccess.Folder.GetFolderInfo(nodeId, _session);
                RepositoryAccess.DocumentInfo docInfo = null;
                bool docExists = true;
                try
                {
                    docInfo = RepositoryAccess.Document.GetDocumentInfo(folderInfo, name, _session);
                }
                catch (RepositoryAccess.ObjectNotFoundException)
                {
                    docExists = false;
                }

                // Ignore and IfExists return before any content, template or tag is touched.
                // Update keeps the existing entry, and Replace and Rename create a new one and
                // re-read its info by id.
                if (docExists)
                {
                    switch (rule.Overwrite)
                    {
                        case Base.ConfigBase.OverWrite.Never:
                            throw new ICException(ErrorCode.NotOverwritingObject, "Document already exists");
                        case Base.ConfigBase.OverWrite.Ignore:
                        case Base.ConfigBase.OverWrite.IfExists:
                            Config.Debug("Document already exists");
                            return true;
                        case Base.ConfigBase.OverWrite.Replace:
                            nodeId = RepositoryAccess.Document.Create(folderInfo, name, RepositoryAccess.EntryNameOption.AsGiven, _session);
                            docInfo = RepositoryAccess.Document.GetDocumentInfo(nodeId, _session);
                            break;
                        case Base.ConfigBase.OverWrite.Update:
                            // Update puts the document under version control if needed and takes a
                            // persistent lock before checking it out. The check-in in the finally
                            // block then records the imported content on the existing document.
                            if (!docInfo.IsUnderVersionControl)
                                docInfo.PutUnderVersionControl();
                            docInfo.LockPersistently("Locked by DrareNo");
                            docInfo.CheckOut();
                            break; ;
                        case Base.ConfigBase.OverWrite.Rename:
                            nodeId = RepositoryAccess.Document.Create(folderInfo, name, RepositoryAccess.EntryNameOption.AutoRename, _session);
                            docInfo = RepositoryAccess.Document.GetDocumentInfo(nodeId, _session);
                            break; ;
                    }
                }
                else
                {
                    // A document that was not found is created with the Cancel name option.
                    int newNodeId = RepositoryAccess.Document.Create(folderInfo, name, RepositoryAccess.EntryNameOption.Cancel, _session);
                    docInfo = RepositoryAccess.Document.GetDocumentInfo(newNodeId, _session);
                }

                // Every path except Update reaches this point without a persistent lock and takes
                // a checkout lock instead, so the writes below always happen under some lock.
                if (!docInfo.IsPersistentlyLocked)
                    docInfo.Lock(RepositoryAccess.LockType.Checkout);

                // The finally block checks the document in and unlocks it even when the template
                // or a file import throws. The exception still propagates, and the tags are then
                // not assigned.
                try
                {
                        if (!string.IsNullOrEmpty(rule.ObjectClass))
                        {
                            int classId;
                            if (int.TryParse(rule.ObjectClass, out classId))
                            {
                                if (classId >= 0)
                                {
                                    RepositoryAccess.TemplateInfo templateInfo = RepositoryAccess.Template.GetInfo(classId, _session);
                                    var fv = CreateIndexCard(templateInfo, rule, evaluator, fields);
                                    docInfo.SetTemplate(templateInfo.Name, fv);
                                    docInfo.Save();
                                }
                            }
                        }

                        // Uses the caller's list directly when it already is an IList, otherwise
                        // the copy made above.
                        IList<string> lfiles = (files as IList<string>) ?? flist.ToList();
                        DocumentServices.DocumentImporter docImporter = new DocumentServices.DocumentImporter
                        {
                            Document = docInfo
                        };

                        // BMP, JPEG, PNG and TIFF files go to the importer as page images. Every
                        // other file is read fully into memory and written as the electronic
                        // document, with its MIME type and exact byte length.
                        foreach (var file in lfiles)
                        {
                            // The extension is lower-cased, so ".PNG" and ".png" map alike; a file
                            // with no extension yields an empty string.
                            string mimeType = Tools.GetMimeTypeFromFileExtension(Path.GetExtension(file)?.ToLower());
                            switch (mimeType)
                            {
                                case "image/bmp":
                                case "image/jpeg":
                                case "image/png":
                                case "image/tiff":
                                    docImporter.ImportImages(file);
                                    break;
                                default:
                                    byte[] bytes = Tools.ReadContentFromFile(file);
                                    using (Stream stream = docInfo.WriteEdoc(mimeType, bytes.Length))
                                    {
                                        stream.Write(bytes, 0, bytes.Length);
                                    }
                                    break;
                            }
                        }
                }
                finally
                {
                    // Only the Update path has checked the document out, so only that path checks
                    // it in. Unlock is called on every path and releases either lock type.
                    if (docInfo.IsCheckedOut)
                        docInfo.CheckIn();
                    docInfo.Unlock();
                }

                // Tags are assigned after the lock is released, with the same "#id" rule as for
                // folders.
                var tagFields = rule.Fields.Where(f => f.Label.StartsWith("#"));
                foreach (Base.Field field in tagFields)
                {
                    string tagName = field.Label.Substring(1);
                    int tagId;
                    if (int.TryParse(tagName, out tagId))
                    {
                        var tag = RepositoryAccess.Tag.GetInfo(tagId, _session);
                        if (tag != null)
                            docInfo.AssignTag(tag, "");
                    }
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the values for a template, matching each template field to the rule field whose
        /// Label is that field's numeric id as a string. For example, template field 15 matches
        /// label "15". Template fields with no matching rule field are skipped, and the result
        /// follows the template's field order.
        /// </summary>
        private RepositoryAccess.FieldValueCollection CreateIndexCard(RepositoryAccess.TemplateInfo templateInfo, Config.Rule rule, Base.Evaluator evaluator, Dictionary<string, string> fields)
        {
            RepositoryAccess.FieldValueCollection fv = new RepositoryAccess.FieldValueCollection();
            foreach (RepositoryAccess.FieldInfo field in templateInfo.Fields)
            {
                var ruleField = rule.Fields.FirstOrDefault(f => f.Label.Equals(field.Id.ToString()));
                if (ruleField == null)
                {
                    continue;
                }

                string value;
                try
                {
                    // If evaluation fails, the exception is logged and the field is skipped, even
                    // a required one; only an empty result triggers the required check below.
                    value = evaluator.Evaluate(ruleField.Value, fields);
                }
                catch (Exception ex)
                {
                    Logger.TraceException(ex);
                    continue;
                }

                // A required field with an empty value stops the whole import with
                // InvalidConfiguration; an optional one is left off the card.
                if (string.IsNullOrEmpty(value))
                {
                    if (field.IsRequired)
                        throw new ICException(ErrorCode.InvalidConfiguration, "Invalid configuration", "Field " + field.Name + " is required.");
                    else
                        continue;
                }

                if (field.IsMultiValue)
                {
                    // Multi-value input is split on ';' and empty pieces are dropped, so "a;;b"
                    // gives "a" and "b". Conversions use the current culture.
                    string[] values = value.Split(';');
                    var fvs = new List<object>();
                    try
                    {
                        foreach (string val in values)
                        {
                            if (string.IsNullOrEmpty(val))
                                continue;
                            switch (field.FieldType)
                            {
                                case RepositoryAccess.FieldType.Date:
                                case RepositoryAccess.FieldType.DateTime:
                                case RepositoryAccess.FieldType.Time:
                                    fvs.Add(Convert.ToDateTime(val));
                                    break;
                                case RepositoryAccess.FieldType.ListValues:
                                    fvs.Add(val);
                                    break;
                                case RepositoryAccess.FieldType.Long:
                                    fvs.Add(Convert.ToInt64(val));
                                    break;
                                case RepositoryAccess.FieldType.Integer:
                                    fvs.Add(Convert.ToInt32(val));
                                    break;
                                case RepositoryAccess.FieldType.Double:
                                    fvs.Add(Convert.ToDouble(val));
                                    break;
                                case RepositoryAccess.FieldType.AlphaNumeric:
                                    fvs.Add(val);
                                    break;
                                default:
                                    throw new ICException(ErrorCode.OperationNotSupported, "Not supported", $"Field type {field.FieldType} is not supported.");
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        throw new ICException(ErrorCode.InvalidParameters, "Invalid format", $"Invalid format for field {field.Name} (expected: {field.FieldType}).", e);
                    }
                    // Input made only of separators, such as ";;", is not empty but yields no
                    // values, so the required check runs again here.
                    if (fvs.Count == 0)
                    {
                        if (field.IsRequired)
                            throw new ICException(ErrorCode.InvalidConfiguration, "Invalid configuration", "Field " + field.Name + " is required.");
                        else
                            continue;
                    }

                    fv.AppendValues(field.Name, fvs.ToArray());
                }
                else
                {
                    // A single value goes through the same type mapping as each multi-value piece.
                    // The same rewrapping turns any failure into "Invalid format".
                    object result;
                    try
                    {
                        switch (field.FieldType)
                        {
                            case RepositoryAccess.FieldType.Date:
                            case RepositoryAccess.FieldType.DateTime:
                            case RepositoryAccess.FieldType.Time:
                                result = Convert.ToDateTime(value);
                                break;
                            case RepositoryAccess.FieldType.ListValues:
                                result = value;
                                break;
                            case RepositoryAccess.FieldType.Long:
                                result = Convert.ToInt64(value);
                                break;
                            case RepositoryAccess.FieldType.Integer:
                                result = Convert.ToInt32(value);
                                break;
                            case RepositoryAccess.FieldType.Double:
                                result = Convert.ToDouble(value);
                                break;
                            case RepositoryAccess.FieldType.AlphaNumeric:
                                result = value;
                                break;
                            default:
                                throw new ICException(ErrorCode.OperationNotSupported, "Not supported", $"Field type {field.FieldType} is not supported.");
                        }
                    }
                    catch (Exception e)
                    {
                        throw new ICException(ErrorCode.InvalidParameters, "Invalid format", $"Invalid format for field {field.Name} (expected: {field.FieldType}).", e);
                    }

                    // Values are keyed by field name even though they were matched by field id.
                    fv.Add(field.Name, result);
                }
            }
            return fv;
        }

        protected override bool DoValidation()
        {
            return base.DoValidation();
        }

        /// <summary>
        /// Builds _session from the stored settings and returns false when neither a tenant nor a
        /// database is set. A missing server always throws, and a tenant login without a username
        /// or password throws InvalidCredentials.
        /// </summary>
        protected sealed override bool DoLogin()
        {
            if (string.IsNullOrEmpty(_server))
                throw new ICException(ErrorCode.InvalidConfiguration, "Invalid configuration", "Server name is missing");

            // A tenant means a cloud login: a ticket is requested for the account and user, and
            // the session opens on the server with it.
            if (!string.IsNullOrEmpty(_tenant))
            {
                if (string.IsNullOrEmpty(_username) || string.IsNullOrEmpty(_password))
                    throw new ICException(ErrorCode.InvalidCredentials, "Invalid credentials", "Missing username and/or password");

                var ticketSettings = new RepositoryAccess.CloudTicketRequestSettings()
                {
                    AccountId = _tenant,
                    UserName = _username,
                    Password = _password
                };

                RepositoryAccess.CloudTicket ticket = RepositoryAccess.CloudTicket.GetTicket(ticketSettings);
                _session = RepositoryAccess.Session.Create(_server, ticket);
                // Assigned directly rather than through SetParameter, so storing the repository
                // name does not trigger a logout.
                _database = _session.Repository.Name;
                return true;
            }

            // For a database login, a secure session opens on the registered repository. It logs
            // in with the username and password when a username is set, otherwise without
            // credentials.
            if (!string.IsNullOrEmpty(_database))
            {
                RepositoryAccess.RepositoryRegistration repo = new RepositoryAccess.RepositoryRegistration(_server, _database);

                _session = new RepositoryAccess.Session
                {
                    IsSecure = true
                };

                if (!string.IsNullOrEmpty(_username))
                    _session.LogIn(_username, _password, repo);
                else
                    _session.LogIn(repo);

                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Closes the session only if it is still connected, then always clears it so the next
        /// Connect logs in again. The base class's logout steps run last.
        /// </summary>
        protected override void DoLogout()
        {
            if (_session != null && _session.IsConnected)
                _session.Close();
            _session = null;

            base.DoLogout();
        }

        /// <summary>
        /// Treats id as a field id and returns the items of that field's list. A non-numeric id or
        /// a failed connection gives an empty list.
        /// </summary>
        public override List<string> GetList(string id)
        {
            Logger.TraceVerbose($"Laserfiche.Wrapper.GetList:: \"{id}\"");

            List<string> list = new List<string>();
            if (!Connect())
                return list;

            int nodeId;
            if (int.TryParse(id, out nodeId))
            {
                var field = RepositoryAccess.Field.GetInfo(nodeId, _session);
                RepositoryAccess.FieldItemList itemList = field.GetItemList();
                foreach (string item in itemList)
                {
                    list.Add(item);
                }
            }

            return list;
        }

        /// <summary>
        /// An empty id returns only the root folder. A numeric id returns the folder's direct
        /// children, and any other id gives an empty list.
        /// </summary>
        public override List<Node> GetNodes(string id)
        {
            Logger.TraceVerbose($"Laserfiche.Wrapper.GetNodes:: \"{id}\"");

            List<Node> nodes = new List<Node>();
            if (!Connect())
                return nodes;

            if (string.IsNullOrEmpty(id))
            {
                RepositoryAccess.FolderInfo root = RepositoryAccess.Folder.GetRootFolder(_session);
                // The root folder may have no name, in which case the database or repository name
                // is shown instead.
                nodes.Add(new Node() { Id = root.Id.ToString(), Path = root.Path, Name = string.IsNullOrEmpty(root.Name) ? _database : root.Name, Type = "Folder" });
            }
            else
            {
                int nodeId;
                if (int.TryParse(id, out nodeId))
                {
                    RepositoryAccess.FolderInfo folder = RepositoryAccess.Folder.GetFolderInfo(nodeId, _session);

                    var settings = new RepositoryAccess.EntryListingSettings();
                    RepositoryAccess.FolderListing folderListing = folder.OpenFolderListing(settings);
                    // Listing rows are numbered from 1, so the loop runs from 1 up to and
                    // including RowCount.
                    for (int i = 1; i <= folderListing.RowCount; i++)
                    {
                        RepositoryAccess.EntryInfo entry = folderListing.GetEntryInfo(i);
                        // Only folders and documents are returned; entries of any other type are
                        // skipped. Icon carries the entry's template name.
                        if (entry.EntryType == RepositoryAccess.EntryType.Folder)
                        {
                            nodes.Add(new Node() { Id = entry.Id.ToString(), Name = entry.Name, Path = entry.Path, Type = "Folder", Icon = entry.TemplateName });
                        }
                        else if (entry.EntryType == RepositoryAccess.EntryType.Document)
                        {
                            nodes.Add(new Node() { Id = entry.Id.ToString(), Name = entry.Name, Path = entry.Path, Type = "Document", Icon = entry.TemplateName });
                        }
                    }
                }
            }

            return nodes;
        }

        /// <summary>
        /// An empty id returns the root folder, which AddObject relies on to find a starting
        /// folder. A non-numeric id, or an entry that is neither folder nor document, returns an
        /// empty Node.
        /// </summary>
        public override Node GetNode(string id)
        {
            Logger.TraceVerbose($"Laserfiche.Wrapper.GetNode:: \"{id}\"");

            Node node = new Node();
            if (!Connect())
                return node;

            int nodeId;
            if (string.IsNullOrEmpty(id))
            {
                RepositoryAccess.FolderInfo root = RepositoryAccess.Folder.GetRootFolder(_session);
                return new Node() { Id = root.Id.ToString(), Path = root.Path, Name = string.IsNullOrEmpty(root.Name) ? _database : root.Name, Type = "Folder" };
            }
            else
            {
                if (int.TryParse(id, out nodeId))
                {
                    RepositoryAccess.EntryInfo entry = RepositoryAccess.Entry.GetEntryInfo(nodeId, _session);
                    if (entry.EntryType == RepositoryAccess.EntryType.Folder)
                    {
                        node = new Node() { Id = entry.Id.ToString(), Name = entry.Name, Path = entry.Path, Type = "Folder", Icon = entry.TemplateName };
                    }
                    else if (entry.EntryType == RepositoryAccess.EntryType.Document)
                    {
                        node = new Node() { Id = entry.Id.ToString(), Name = entry.Name, Path = entry.Path, Type = "Document", Icon = entry.TemplateName };
                    }
                }
                return node;
            }
        }

        /// <summary>
        /// The id "#" lists the tags the session may assign, with ids that AddObject accepts as
        /// "#id" labels. Otherwise a non-negative template id lists the template's fields, whose
        /// ids CreateIndexCard matches against rule field labels.
        /// </summary>
        public override List<IndexField> GetIndexFields(string id)
        {
            Logger.TraceVerbose($"Laserfiche.Wrapper.GetIndexFields:: \"{id}\"");

            List<IndexField> list = new List<IndexField>();
            if (!Connect())
                return list;

            if ("#".Equals(id))
            {
                var tags = _session.EnumAuthorizedTags();
                foreach (RepositoryAccess.TagInfo tag in tags)
                {
                    list.Add(new IndexField() { Id = tag.Id.ToString(), Name = tag.Name, Type = "Tag" });
                }
            }
            else
            {
                int templateId;

                if (int.TryParse(id, out templateId) && templateId >= 0)
                {
                    RepositoryAccess.TemplateInfo temp = RepositoryAccess.Template.GetInfo(templateId, _session);
                    foreach (RepositoryAccess.FieldInfo fi in temp.Fields)
                    {
                        list.Add(new IndexField()
                        {
                            Id = fi.Id.ToString(),
                            Name = fi.Name,
                            Type = GetFieldType(fi.FieldType),
                            Required = fi.IsRequired || temp.IsFieldRequiredForTemplate(fi.Name),
                            Multiple = fi.IsMultiValue,
                            Value = fi.DefaultValue?.ToString()
                        });
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Maps repository field types to the generic names used by IndexField. Types not listed
        /// here, and AlphaNumeric, become "String".
        /// </summary>
        private string GetFieldType(RepositoryAccess.FieldType fieldType)
        {
            switch (fieldType)
            {
                case RepositoryAccess.FieldType.Blob:
                    return "Blob";
                case RepositoryAccess.FieldType.Date:
                case RepositoryAccess.FieldType.Time:
                case RepositoryAccess.FieldType.DateTime:
                    return "Date";
                case RepositoryAccess.FieldType.ListValues:
                    return "List";
                case RepositoryAccess.FieldType.Integer:
                case RepositoryAccess.FieldType.Long:
                    return "Integer";
                case RepositoryAccess.FieldType.Double:
                    return "Number";
                case RepositoryAccess.FieldType.AlphaNumeric:
                    return "String";
            }

            return "String";
        }

        /// <summary>
        /// Attempts a connection, traces the arguments and returns an empty list either way; the
        /// repository is not changed.
        /// </summary>
        public override List<IndexField> SetIndexFields(string id, string label, string value)
        {
            Logger.TraceVerbose($"Laserfiche.Wrapper.SetIndexFields:: \"{id}\" \"{label}\" \"{value}\"");

            List<IndexField> list = new List<IndexField>();
            if (!Connect())
                return list;

            return list;
        }

        /// <summary>
        /// Returns a fixed pair of types whose ids match the "Folder" test in AddObject; any other
        /// id there is treated as a document.
        /// </summary>
        public override List<ObjectType> GetObjectTypes(string id)
        {
            Logger.TraceVerbose($"Laserfiche.Wrapper.GetObjectTypes:: \"{id}\"");

            if (!Connect())
                return new List<ObjectType>();

            List<ObjectType> objectTypes = new List<ObjectType>();
            objectTypes.Add(new ObjectType() { Id = "Document", Name = "Document", Model = "Document" });
            objectTypes.Add(new ObjectType() { Id = "Folder", Name = "Folder", Model = "Folder" });

            return objectTypes;
        }

        public override List<ObjectClass> GetObjectClasses(string id)
        {
            Logger.TraceVerbose($"Laserfiche.Wrapper.GetObjectClasses:: \"{id}\"");

            List<ObjectClass> objectClasses = new List<ObjectClass>();
            if (!Connect())
                return objectClasses;

            objectClasses.Add(new ObjectClass() { Id = "-2", Name = "<none>" });
            // Every template the session can enumerate follows, with its numeric id as the class
            // id that a rule's ObjectClass uses.
            var templates = RepositoryAccess.Template.EnumAll(_session);
            foreach (RepositoryAccess.TemplateInfo temp in templates)
            {
                objectClasses.Add(new ObjectClass() { Id = temp.Id.ToString(), Name = temp.Name });
            }

            return objectClasses;
        }
    }
}
