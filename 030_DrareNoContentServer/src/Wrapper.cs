/*
 * Connects an import pipeline to a content server through three SOAP services: authentication,
 * document management and content upload. It then turns configured rules into folders and
 * documents on that server. DoLogin builds the three clients from the configured server URL and
 * copies one token into three per-service header objects, which every later document management or
 * upload call passes by ref; SetParameter ends that session when server, username or password
 * changes, ignoring letter case. GetNodes, GetObjectTypes, GetIndexFields and GetList answer
 * browsing requests for the configuration steps that GetParameter describes, and GetParameter also
 * serializes the chosen settings back to XML. AddObject runs a rule set's rules in order, and
 * ruleSet.Context.CurrentNode carries the parent node from one rule to the next, so a folder rule
 * decides where the following rules create their items.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;

using System.ServiceModel;
using DrareNo.ContentServer.CSRef;
using DmRef = DrareNo.ContentServer.DmRef;
using CSRef = DrareNo.ContentServer.CSRef;
using DrareNo.ContentServer.AuthRef;
using DrareNo.Base;
using Config = DrareNo.ContentServer.Config;

using System.Globalization;

namespace DrareNo.ContentServer
{
    /// <summary>
    /// Holds one session at a time: the clients and headers below stay null until DoLogin runs, and
    /// DoLogout clears the clients again.
    /// </summary>
    class Wrapper : WebWrapper
    {
        /// <summary>
        /// Settings filled by SetParameter; _server is used as a plain prefix for the service file
        /// names, so it has to end with a slash for the endpoint URLs to be well formed.
        /// </summary>
        private string _server;
        private string _username;
        private string _password;

        // Main proxies
        private AuthRef.AuthenticationClient _fAuthService;
        /// <summary>
        /// Document management client used for node lookup, listing, creation, updates and
        /// metadata; DoLogin sets it and DoLogout nulls it, so methods using it depend on a
        /// successful login.
        /// </summary>
        private DmRef.DocumentManagementClient _fDocManService;
        /// <summary>
        /// Content client built with MTOM encoding in DoLogin and used only to upload file bodies
        /// into contexts that the document management client created first.
        /// </summary>
        private CSRef.ContentServiceClient _fCsService;
        /// <summary>
        /// Raw token returned by AuthenticateUser; the same value is copied into each of the three
        /// header objects below.
        /// </summary>
        private string _szToken;

        // Authenticated headers
        private AuthRef.OTAuthentication _fAuthenticationAuth;
        /// <summary>
        /// Passed by ref to every document management call, so whatever header value a call hands
        /// back is kept for the next call.
        /// </summary>
        private DmRef.OTAuthentication _fDocManAuth;
        private CSRef.OTAuthentication _fCsAuth;

        /// <summary>
        /// Per rule set state: CurrentNode is the parent under which the next folder or document is
        /// created; CreateFolder, rule paths and anchored lookups in GetReferenceItem all move it.
        /// </summary>
        public class Context
        {
            public DmRef.Node CurrentNode;
        }

        /// <summary>
        /// Only forwards the configuration; no service client exists until DoLogin runs.
        /// </summary>
        public Wrapper(ConfigBase config)
            : base(config)
        {
        }

        /// <summary>
        /// Builds a colon separated path by following ParentID upward and putting each name in
        /// front. Example: id '42' named Child with parent 7, and node 7 named Parent with ParentID
        /// -1, gives 'Parent:Child' after two GetNode calls. A null node or any failing lookup ends
        /// the walk and returns the part collected so far.
        /// </summary>
        public override string GetPath(string id)
        {
            if (string.IsNullOrEmpty(id))
                return string.Empty;

            bool loop = true;
            string path = string.Empty;
            int itemId;
            // An id that does not parse leaves itemId at 0, and node 0 is still looked up.
            int.TryParse(id, out itemId);

            // Get path
            do
            {
                try
                {
                    // Math.Abs turns a negative id into its positive value before the lookup; the
                    // -1 end marker never gets here because the loop condition stops first.
                    DmRef.Node node = _fDocManService.GetNode(ref _fDocManAuth, Math.Abs(itemId));
                    if (node != null)
                    {
                        // The colon goes only between names, so a single node yields its bare
                        // name.
                        if (path.Length > 0)
                            path = ":" + path;

                        // Add node to path
                        path = node.Name + path;
                        itemId = node.ParentID;
                    }
                    else
                    {
                        loop = false;
                    }
                }
                catch
                {
                    // Any error, including a null client when no session exists, ends the walk
                    // quietly with the partial path.
                    loop = false;
                }
            }
            while (loop && itemId != -1);
            
            return path;
        }


        /// <summary>
        /// The base class gets the first chance to handle the label. After that, the three
        /// connection labels are matched case-insensitively, and any other label returns false. A
        /// changed value ends the current session so the next login uses the new settings.
        /// </summary>
        public override bool SetParameter(string label, string value)
        {
            Logger.TraceVerbose("ContentServer.Wrapper.SetParameter:: \"" + label + "\"");
            if (base.SetParameter(label, value))
                return true;

            if (label.Equals("server", StringComparison.InvariantCultureIgnoreCase))
            {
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
                if (value == null || !value.Equals(_password, StringComparison.InvariantCultureIgnoreCase))
                    DoLogout();

                _password = value;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Handles three kinds of label: 'overwrite.&lt;type&gt;' gives the allowed overwrite
        /// codes, 'descriptor' gives the XML list of configuration steps, and 'configuration'
        /// serializes the current settings. The label is lower-cased first, so matching ignores
        /// case; an empty or unknown label yields an empty string.
        /// </summary>
        public override string GetParameter(string label)
        {
            Logger.TraceVerbose("ContentServer.Wrapper.GetParameter:: \"" + label + "\"");
            string config = "";

            if (string.IsNullOrEmpty(label))
                return config;

            label = label.ToLower();

            if (label.StartsWith("overwrite."))
            {
                // 10 is the length of 'overwrite.', so 'overwrite.document' leaves 'document'.
                string type = label.Substring(10);
                if (string.IsNullOrEmpty(type))
                    return config;

                if (type.ToLower().Equals("folder"))
                {
                    // Folders return '0;1;2;3'; the document branch below returns the same codes
                    // plus 4.
                    return new StringBuilder().Append("0;").Append("1;").
                        Append("2;").
                        Append("3").ToString();
                }
                else if (type.ToLower().Equals("document"))
                {
                    return new StringBuilder().Append("0;").Append("1;").
                        Append("2;").
                        Append("3;").
                        Append("4").ToString();
                }
            }

            // An 'overwrite.' label with any other type falls through to here and matches neither
            // block, so it returns an empty string.
            if ("descriptor".Equals(label, StringComparison.InvariantCultureIgnoreCase))
            {
                // The connection step declares server, username and password with their input
                // types; objectType is the only step marked optional.
                config += "<descriptor>";
                config += "<step name=\"connection\">";
                config += "<parameter name=\"server\" type=\"url\"/>";
                config += "<parameter name=\"username\" type=\"username\"/>";
                config += "<parameter name=\"password\" type=\"password\"/>";
                config += "</step>";
                config += "<step name=\"node\"/>";
                config += "<step name=\"objectType\" optional=\"true\"/>";
                config += "<step name=\"indexFields\"/>";
                config += "</descriptor>";
            }

            if ("configuration".Equals(label, StringComparison.InvariantCultureIgnoreCase))
            {
                // The password is written as returned by Crypto.Encrypt, while the other user
                // texts go through SecurityElement.Escape.
                string password = Crypto.Encrypt(_password);

                config += "<config target=\"DrareNo.ContentServer.dll\">";
                config += "<connection name=\"(Default)\"";

                // Proxy host and port are written only when ProxyHost is non-empty; proxyBypass is
                // written only when it is false, and the bypass list only when it is non-empty.
                if (!(string.IsNullOrEmpty(ProxyHost)))
                    config += " proxyHost=\"" + System.Security.SecurityElement.Escape(ProxyHost) + "\"";
                if (!(string.IsNullOrEmpty(ProxyHost)))
                    config += string.Format(" proxyPort=\"{0}\"", ProxyPort);
                if (!ProxyBypass)
                    config += string.Format(" proxyBypass=\"{0}\"", ProxyBypass);
                if (!string.IsNullOrEmpty(ProxyBypassList))
                    config += " proxyBypassList=\"" + System.Security.SecurityElement.Escape(ProxyBypassList) + "\"";

                // SecurityElement.Escape replaces XML special characters such as &, < and quotes,
                // so user text cannot break the attribute.
                config += " server=\"" + System.Security.SecurityElement.Escape(_server) + "\"";
                config += " username=\"" + System.Security.SecurityElement.Escape(_username) + "\"";
                config += " password=\"" + password + "\"";

                config += ">";
                config += "<ruleset name=\"(Default)\">";
                config += "<rule";

                if (!string.IsNullOrEmpty(Node))
                    config += " path=\"" + System.Security.SecurityElement.Escape(Node) + "\"";
                // The object name is written only when it differs from the default 'name',
                // ignoring case; ObjectName must not be null here, because Equals is called on it.
                if (!ObjectName.Equals("name", StringComparison.InvariantCultureIgnoreCase))
                    config += " name=\"" + System.Security.SecurityElement.Escape(ObjectName) + "\"";
                if (!string.IsNullOrEmpty(ObjectType))
                    config += " type=\"" + System.Security.SecurityElement.Escape(ObjectType) + "\"";
                if (!string.IsNullOrEmpty(Overwrite))
                    config += " overwrite=\"" + Overwrite + "\"";

                config += ">";
                // WriteFields supplies the inner content of the rule element between its opening
                // and closing tags.
                config += WriteFields();
                config += "</rule>";
                config += "</ruleset>";
                config += "</connection>";
                config += "</config>";
            }

            return config;
        }

        #region Service Connection 

        /// <summary>
        /// Creates the three clients for the configured server and authenticates once. One token
        /// goes into each service's own header type, because each generated proxy namespace has its
        /// own OTAuthentication class. Any failure in this block comes back as a soapConnection
        /// ICException with the original exception inside.
        /// </summary>
        protected sealed override bool DoLogin()
        {
            try
            {
                BasicHttpBinding authBinding = new BasicHttpBinding();
                BasicHttpBinding dmBinding = new BasicHttpBinding();
                // Only the content service uses MTOM, which sends uploaded file bytes as a binary
                // attachment instead of base64 text.
                BasicHttpBinding csBinding = new BasicHttpBinding { MessageEncoding = WSMessageEncoding.Mtom };

                // GetProxy fills Proxy from the proxy settings; when Proxy stays null, the
                // bindings keep using the system default proxy.
                GetProxy();

                if (Proxy != null)
                {
                    Config.Debug(string.Format("DrareNo.ContentServer.Wrapper.Login: Using proxy {0}", Proxy.Address), null);
                    // UseDefaultWebProxy has to be turned off, or WCF ignores ProxyAddress on the
                    // binding.
                    authBinding.UseDefaultWebProxy = false;
                    dmBinding.UseDefaultWebProxy = false;
                    csBinding.UseDefaultWebProxy = false;
                    authBinding.ProxyAddress = Proxy.Address;
                    dmBinding.ProxyAddress = Proxy.Address;
                    csBinding.ProxyAddress = Proxy.Address;
                }

                // Example: a server value ending in '/ws/' gives '.../ws/Authentication.svc', and
                // the other two services follow the same pattern.
                EndpointAddress authEndpointAddress = new EndpointAddress(_server + "Authentication.svc");
                EndpointAddress dmEndpointAddress = new EndpointAddress(_server + "DocumentManagement.svc");
                EndpointAddress csEndpointAddress = new EndpointAddress(_server + "ContentService.svc");

                _fAuthService = new AuthenticationClient(authBinding, authEndpointAddress);
                _fDocManService = new DmRef.DocumentManagementClient(dmBinding, dmEndpointAddress);
                _fCsService = new CSRef.ContentServiceClient(csBinding, csEndpointAddress);

                // AuthenticateUser is the only call here made without a header; its token is what
                // makes the later calls authenticated.
                _szToken = _fAuthService.AuthenticateUser(_username, _password);

                _fAuthenticationAuth = new AuthRef.OTAuthentication { AuthenticationToken = _szToken };
                _fDocManAuth = new DmRef.OTAuthentication { AuthenticationToken = _szToken };
                _fCsAuth = new CSRef.OTAuthentication { AuthenticationToken = _szToken };
            }
            catch (Exception ex)
            {
                throw new ICException(ErrorCode.soapConnection, "Unavailable server", ex);
            }

            // Returns true once all three headers have been built.
            return _fAuthenticationAuth != null && _fDocManAuth != null && _fCsAuth != null;
        }

        /// <summary>
        /// Drops the token and the three clients, so any service call made before the next DoLogin
        /// fails on a null client; base.DoLogout then clears the shared session state.
        /// </summary>
        protected sealed override void DoLogout()
        {
            _szToken = "";

            _fAuthService = null;
            _fDocManService = null;
            _fCsService = null;

            base.DoLogout();
        }

        #endregion


        /// <summary>
        /// Returns folders for browsing. An empty id lists the two workspace roots; any other id
        /// lists the folder children of that node. The result is sorted by name, and Path holds the
        /// parent id, not a text path.
        /// </summary>
        public override List<Node> GetNodes(string id)
        {
            Logger.TraceVerbose("ContentServer.Wrapper.GetNodes:: \"" + id + "\"");

            List<Node> content = new List<Node>();

            if (!Connect())
                return content;

            if (string.IsNullOrEmpty(id))
            {
                // 'EnterpriseWS' and 'PersonalWS' are the two root names passed to the service,
                // giving one entry for each.
                DmRef.Node node = _fDocManService.GetRootNode(ref _fDocManAuth, "EnterpriseWS");
                content.Add(new Node { Id = "" + node.ID, Name = node.Name, Type = "Folder", Path = "" + node.ParentID });

                node = _fDocManService.GetRootNode(ref _fDocManAuth, "PersonalWS");
                content.Add(new Node { Id = "" + node.ID, Name = node.Name, Type = "Folder", Path = "" + node.ParentID });
            }
            else
            {
                int parentId;
                // An id that does not parse becomes 0, and the children of node 0 are listed.
                int.TryParse(id, out parentId);
                DmRef.Node[] nodes = _fDocManService.ListNodes(ref _fDocManAuth, parentId, true);
                if (nodes != null)
                {
                    foreach (DmRef.Node node in nodes)
                    {
                        // Only nodes whose type is exactly 'Folder' are kept, so documents and
                        // other item types are left out of the tree.
                        if (node.Type != "Folder")
                            continue;

                        content.Add(new Node { Id = "" + node.ID, Name = node.Name, Type = node.Type, Path = "" + node.ParentID });
                    }
                }
            }

            // Sorting runs after both branches, so the two root entries are ordered by name as
            // well.
            NodeComparer comparer = new NodeComparer { SortBy = "name" };
            content.Sort(comparer);
            return content;
        }

        public override List<ObjectType> GetObjectTypes(string id)
        {
            Logger.TraceVerbose("ContentServer.Wrapper.GetObjectTypes:: \"" + id + "\"");

            // Offers a fixed pair of types without asking the server. AddObject treats a rule type
            // of 'Folder' or '0' as a folder and every other value, such as '144', as a document.
            return Connect() ? new List<ObjectType> { new ObjectType { Id = "0", Name = "Folder" }, new ObjectType { Id = "144", Name = "Document" } } : new List<ObjectType>();
        }

        /// <summary>
        /// Builds the editable fields for a node. For a Category node it reads the category
        /// definition directly; otherwise it reads the definitions of the attribute groups already
        /// on the node. Comment and nickname are then added at the end. Field ids have the form
        /// '&lt;group key&gt;.&lt;attribute id&gt;', and list ids have the form '&lt;definition
        /// id&gt;.&lt;attribute id&gt;', which GetList later splits on '.'.
        /// </summary>
        public override List<IndexField> GetIndexFields(string id)
        {
            Logger.TraceVerbose("ContentServer.Wrapper.GetIndexFields:: \"" + id + "\"");

            List<IndexField> fields = new List<IndexField>();

            if (!Connect())
                return fields;

            SortedList items = new SortedList();
            List<DmRef.AttributeGroupDefinition> categories = new List<DmRef.AttributeGroupDefinition>();

            // Define the node to Fetch fields
            if (string.IsNullOrEmpty(id))
            {
                // Falls back to the configured Node when no id is given; if both are empty, an
                // invalidParameter error is thrown.
                id = Node;
            }

            if (string.IsNullOrEmpty(id))
            {
                throw new ICException(ErrorCode.invalidParameter, "Invalid parameter", "Id expected");
            }

            int nodeID;
            int.TryParse(id, out nodeID);
            DmRef.Node currentNode = _fDocManService.GetNode(ref _fDocManAuth, nodeID);

            // A node of type 'Category' defines the attributes itself, so its definition is
            // fetched by its own id instead of through metadata.
            if (currentNode.Type.Equals("Category"))
            {
                DmRef.AttributeGroupDefinition[] _groupDefinition = _fDocManService.GetCategoryDefinitions(ref _fDocManAuth, new[] { nodeID });
                categories = _groupDefinition.ToList();
            }
            else
            {

                object metadata = currentNode.Metadata;
                // Metadata is cast to DmRef.Metadata; a node with no attribute groups ends up with
                // only the comment and nickname fields.
                if (((DmRef.Metadata)metadata).AttributeGroups != null)
                {
                    foreach (DmRef.AttributeGroup group in ((DmRef.Metadata)metadata).AttributeGroups)
                    {
                        // Group keys have the form '<category id>.<version>', the same form
                        // GetMetadata builds, and the part before the first dot is recorded here.
                        string[] splites = group.Key.Split(new[] { '.' });

                        items.Add(splites[0], splites[0]);

                        // Makes one service call per attribute group, fetching the definition by
                        // the group's type and full key.
                        categories.Add(_fDocManService.GetAttributeGroupDefinition(ref _fDocManAuth, group.Type, group.Key));
                    }
                }
            }


            foreach (DmRef.AttributeGroupDefinition definition in categories)
            {
                foreach (DmRef.Attribute attrib in definition.Attributes)
                {
                    // Attributes of type 'set' are left out; the type is compared ignoring case.
                    if (attrib.Type.ToLower() == "set")
                    {
                        continue;
                    }

                    // Required == true makes anything other than true count as not required;
                    // MaxValues above 1 marks the field as taking several values.
                    IndexField field = new IndexField
                    {
                        Id = $"{definition.Key}.{attrib.ID}",
                        Name = attrib.DisplayName,
                        Type = attrib.Type,
                        Required = (attrib.Required == true),
                        Multiple = attrib.MaxValues > 1
                    }
                    ;

                    // String, date and integer attributes with more than one valid value become a
                    // 'List' field whose List id points GetList at that attribute. Example: valid
                    // values {A, B} give type List, while a single value {A} keeps type String.
                    if (attrib.Type.ToLower() == "string")
                    {
                        // Multi-line strings are flagged as Multiline and are never turned into a
                        // list, whatever their valid values.
                        if (attrib is DmRef.MultiLineAttribute)
                        {
                            field.Multiline = true;
                        }
                        else
                        {
                            string[] values = ((DmRef.StringAttribute)attrib).ValidValues;
                            if (values != null && values.Length > 1)
                            {
                                field.Type = "List";
                                field.List = $"{definition.ID}.{attrib.ID}";
                            }
                        }
                    }
                    else if (attrib.Type.ToLower() == "date")
                    {
                        DateTime[] values = ((DmRef.DateAttribute)attrib).ValidValues;
                        if (values != null && values.Length > 1)
                        {
                            field.Type = "List";
                            field.List = $"{definition.ID}.{attrib.ID}";
                        }
                    }
                    else if (attrib.Type.ToLower() == "integer")
                    {
                        int[] values = ((DmRef.IntegerAttribute)attrib).ValidValues;
                        if (values != null && values.Length > 1)
                        {
                            field.Type = "List";
                            field.List = $"{definition.ID}.{attrib.ID}";
                        }
                    }

                    // Add this index to the list
                    fields.Add(field);
                }
            }

            // These two ids are not category attributes: EvaluateFields and GetMetadata pick out
            // the labels 'comment' and 'nickname' and send them to the node's comment and nickname
            // instead.
            fields.Add(new IndexField { Id = "comment", Name = "Comment", Type = "String", Required = false, Multiple = false });
            fields.Add(new IndexField { Id = "nickname", Name = "Nickname", Type = "String", Required = false, Multiple = false });

            return fields;
        }

        /// <summary>
        /// Returns the valid values of one attribute as strings for a 'List' field. The id must
        /// contain a dot. Example: '5123.2' loads category definition 5123 and returns the valid
        /// values of its attribute 2.
        /// </summary>
        public override List<string> GetList(string id)
        {
            Logger.TraceVerbose("ContentServer.Wrapper.GetList:: \"" + id + "\"");

            List<string> list = new List<string>();

            if (!Connect())
                return list;

            string[] splites = id.Split(new[] { '.' });
            string groupId = splites[0];
            string attribId = splites[1];
            int groupID;
            int.TryParse(groupId, out groupID);

            DmRef.AttributeGroupDefinition groupDefinition = _fDocManService.GetCategoryDefinition(ref _fDocManAuth, groupID);
            foreach (DmRef.Attribute attrib in groupDefinition.Attributes)
            {
                // Attribute ids are compared as text with the second part of the id.
                if (attrib.ID.ToString() != attribId)
                    continue;

                if (attrib.Type.ToLower() == "string")
                {
                    string[] items = ((DmRef.StringAttribute)attrib).ValidValues;
                    if (items != null && items.Length > 0)
                    {
                        list.AddRange(items);
                    }
                }
                else if (attrib.Type.ToLower() == "date")
                {
                    DateTime[] items = ((DmRef.DateAttribute)attrib).ValidValues;
                    if (items != null && items.Length > 0)
                    {
                        // Dates are formatted with the invariant culture so the text does not
                        // depend on regional settings; integers use default formatting.
                        list.AddRange(items.Select(value => value.ToString(CultureInfo.InvariantCulture)));
                    }
                }
                else if (attrib.Type.ToLower() == "integer")
                {
                    int[] values = ((DmRef.IntegerAttribute)attrib).ValidValues;
                    if (values != null && values.Length > 0)
                    {
                        list.AddRange(values.Select(value => value.ToString()));
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Processes one import item. Every rule in the set runs in order against the same fields
        /// and files: folder rules create or find a folder, and other rules create one document per
        /// file. Rules share ruleSet.Context, so a document rule without its own Path lands inside
        /// the folder that an earlier folder rule produced. Returns true when no rule threw.
        /// </summary>
        public override bool AddObject<T>(T ruleSetBase, Evaluator evaluator, Dictionary<string, string> fields, IEnumerable<string> files)
        {
            Logger.TraceVerbose("ContentServer.Wrapper.AdObject::");
            // The file sequence is materialized once so that every document rule walks the same
            // list.
            IList<string> filenames = files as IList<string> ?? files.ToList();
            Config.RuleSet ruleSet = ruleSetBase as Config.RuleSet;
            if (ruleSet == null)
                throw new ICException(ErrorCode.internalError, "Internal error", "Provided ruleset is incompatible");

            foreach (RuleBase ruleByBase in ruleSet.Rules)
            {
                Config.Rule rule = (Config.Rule)ruleByBase;
                // ObjectType must not be null, and the comparison is case-sensitive, so 'folder'
                // in lower case is treated as a document type.
                if (rule.ObjectType.Equals("Folder") | rule.ObjectType.Equals("0"))
                {
                    CreateFolder(ruleSet, rule, evaluator, fields);
                }
                else
                {
                    CreateDocument(ruleSet, rule, evaluator, fields, filenames);
                }
            }

            return true;
        }

        /// <summary>
        /// Uploads each file as a document under ruleSet.Context.CurrentNode. A new document is
        /// made from a context plus an upload. An existing one found by GetReferenceItem gets a new
        /// version only in Always mode. Afterwards comment and nickname are applied. When the rule
        /// has no name, the text 'filename' is evaluated, and the evaluator has a 'filename'
        /// variable set for each file.
        /// </summary>
        private void CreateDocument(Config.RuleSet ruleSet, Config.Rule rule, Evaluator evaluator, Dictionary<string, string> fields, IEnumerable<string> files)
        {
            long documentId = 0;
            string name = "filename";
            string comment = "";
            string nickname = "";

            // A rule Path sets the parent to that node id; without a Path, the parent left by
            // earlier rules is used.
            if (!string.IsNullOrEmpty(rule.Path))
            {
                int parentId;
                int.TryParse(rule.Path, out parentId);
                ruleSet.Context.CurrentNode = _fDocManService.GetNode(ref _fDocManAuth, parentId);
            }

            foreach (string file in files)
            {
                // Fields are evaluated again for each file because the counter, filename, filepath
                // and extension variables change between files.
                EvaluateFields(rule, evaluator, fields, file, ref name, ref comment, ref nickname);
                // Example: an evaluated name of 201 characters stops the whole import with
                // invalidConfiguration, while 200 characters are accepted.
                if (name.Length > 200)
                {
                    throw new ICException(ErrorCode.invalidConfiguration, "Invalid filename", "Object name is too long");
                }
                // With an anchor, this call can move CurrentNode to the anchored item and replace
                // name with that item's stored name, so later files in this loop see the new
                // parent.
                DmRef.Node referenceItem = GetReferenceItem(ruleSet, ref rule, ref name);
                // Metadata starts from the parent's metadata, so the document carries the parent's
                // category groups with the rule's values filled in.
                DmRef.Metadata metadata = GetMetadata(ruleSet.Context.CurrentNode, rule, evaluator, fields);

                // Create the document context when document does not exist or content must be overwritten
                string contextId;
                if (referenceItem == null)
                {
                    try
                    {
                        // The comment is sent with the context and then cleared, so UpdateNode
                        // below does not write it a second time.
                        contextId = _fDocManService.CreateDocumentContext(ref _fDocManAuth, ruleSet.Context.CurrentNode.ID, name, comment, false, metadata);
                        comment = "";
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Could not create document context: " + ex.Message);
                    }

                    // upload file content

                    CSRef.FileAtts fileInfos = new CSRef.FileAtts();
                    FileInfo fileInfo = new FileInfo(file);
                    fileInfos.CreatedDate = fileInfo.CreationTime;
                    fileInfos.FileName = fileInfo.Name;
                    fileInfos.FileSize = fileInfo.Length;
                    fileInfos.ModifiedDate = fileInfo.LastWriteTime;

                    // The finally block closes the stream whether the upload succeeds or fails.
                    FileStream stream = new FileStream(fileInfo.FullName, FileMode.Open, FileAccess.Read);
                    try
                    {
                        // The upload result is parsed as the new document id; text that is not a
                        // number leaves documentId at 0, and GetNode below then looks up id 0.
                        long.TryParse(_fCsService.UploadContent(ref _fCsAuth, contextId, fileInfos, stream), out documentId);
                        // Counter counts only newly created documents; new versions do not change
                        // it.
                        rule.Counter++;

                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Could not upload document: " + ex.Message);
                    }
                    finally
                    {
                        stream.Close();
                    }
                }
                else
                {
                    // An existing document is changed only when the overwrite mode is Always ("1"). In
                    // every other mode it is left untouched.
                    if (rule.Overwrite == ConfigBase.OverWrite.Always)
                    {
                        try
                        {
                            // The version keeps the existing document's id, and that id is used
                            // below to read the node again.
                            documentId = referenceItem.ID;
                            contextId = _fDocManService.AddVersionContext(ref _fDocManAuth, (int)documentId, metadata);
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("Could not create version context: " + ex.Message);
                        }

                        // Upload file content

                        CSRef.FileAtts fileInfos = new CSRef.FileAtts();
                        FileInfo fileInfo = new FileInfo(file);
                        fileInfos.CreatedDate = fileInfo.CreationTime;
                        fileInfos.FileName = fileInfo.Name;
                        fileInfos.FileSize = fileInfo.Length;
                        fileInfos.ModifiedDate = fileInfo.LastWriteTime;

                        FileStream stream = new FileStream(fileInfo.FullName, FileMode.Open, FileAccess.Read);
                        try
                        {
                            _fCsService.UploadContent(ref _fCsAuth, contextId, fileInfos, stream);

                        }
                        catch (Exception ex)
                        {
                            throw new Exception("Could not upload version: " + ex.Message);
                        }
                        finally
                        {
                            stream.Close();
                        }
                    }
                }
   
                // Reads the node again after the upload so the comment and nickname go onto the
                // stored item. Documents left untouched because of the overwrite mode get no
                // update.
                if (referenceItem == null || rule.Overwrite == ConfigBase.OverWrite.Always)
                {
                    referenceItem = _fDocManService.GetNode(ref _fDocManAuth, (int)documentId);
                    // A missing node skips the comment and nickname update for this file only.
                    if (referenceItem == null)
                        continue;
                    try
                    {
                        UpdateNode(referenceItem, comment, nickname);
                    }
                    catch (FaultException faultException)
                    {
                        // A nickname rejected as a duplicate or for forbidden characters only logs
                        // a warning, and the document stays; any other fault stops the import. The
                        // check matches the server's message text.
                        if (faultException.Message.Contains("Nicknames must be unique"))
                            Config.Warn(ErrorCode.none, "DrareNo.ContentServer.Wrapper.CreateDocument. Invalid nickname '" + nickname + "': Nicknames must be unique, nickname reverted to item id", null);
                        else if (faultException.Message.Contains("The nickname cannot contain the following characters"))
                            Config.Warn(ErrorCode.none, "DrareNo.ContentServer.Wrapper.CreateDocument. Invalid nickname '" + nickname + "': Nicknames cannot contain the following characters: !%()-{}[] ;\"'<>?,./\\ , nickname reverted to item id", null);
                        else
                            throw;
                    }
                }
            }
        }

        /// <summary>
        /// Creates or finds one folder named by the rule under the current parent, then makes it
        /// the parent for the rules that follow. An existing folder is changed only in Always mode,
        /// where name, metadata, comment and nickname are written in a single UpdateNode call.
        /// </summary>
        private void CreateFolder(Config.RuleSet ruleSet, Config.Rule rule, Evaluator evaluator, Dictionary<string, string> fields)
        {
            // The default name text is 'name'. No file is passed, so the filename, filepath and
            // extension variables are empty strings.
            string name = "name";
            string comment = "";
            string nickname = "";

            if (!string.IsNullOrEmpty(rule.Path))
            {
                int parentId;
                int.TryParse(rule.Path, out parentId);
                ruleSet.Context.CurrentNode = _fDocManService.GetNode(ref _fDocManAuth, parentId);
            }
            EvaluateFields(rule, evaluator, fields, null, ref name, ref comment, ref nickname);

            DmRef.Node node = GetReferenceItem(ruleSet, ref rule, ref name);
            DmRef.Metadata metadata = GetMetadata(ruleSet.Context.CurrentNode, rule, evaluator, fields);

            if (node == null)
            {
                // The comment is sent with creation, so UpdateNode below gets an empty comment and
                // only sets the nickname.
                node = _fDocManService.CreateFolder(ref _fDocManAuth, ruleSet.Context.CurrentNode.ID,
                                              name, comment, metadata);

                try
                {
                    UpdateNode(node, "", nickname);

                    // Counter goes up only when the nickname step succeeds or has nothing to set;
                    // a nickname warning leaves it unchanged.
                    rule.Counter++;
                }
                catch (FaultException faultException)
                {
                    if (faultException.Message.Contains("Nicknames must be unique"))
                        Config.Warn(ErrorCode.none, "DrareNo.ContentServer.Wrapper.CreateFolder. Invalid nickname '" + nickname + "': Nicknames must be unique, nickname reverted to item id", null);
                    else if (faultException.Message.Contains("The nickname cannot contain the following characters"))
                        Config.Warn(ErrorCode.none, "DrareNo.ContentServer.Wrapper.CreateFolder. Invalid nickname '" + nickname + "': Nicknames cannot contain the following characters: !%()-{}[] ;\"'<>?,./\\ , nickname reverted to item id", null);
                    else
                        throw;
                }
            }
            else
            {
                // On this path the comment is always written, even when empty, while the nickname
                // is set only when it is non-empty.
                if (rule.Overwrite == ConfigBase.OverWrite.Always)
                {
                    node.Name = name;
                    node.Metadata = metadata;
                    node.Comment = comment;
                    if (!string.IsNullOrEmpty(nickname))
                        node.Nickname = nickname;

                    try
                    {
                        _fDocManService.UpdateNode(ref _fDocManAuth, node);
                    }
                    catch (FaultException faultException)
                    {
                        // Only the duplicate nickname message becomes a warning here; a forbidden
                        // character message is rethrown.
                        if (faultException.Message.Contains("Nicknames must be unique"))
                            Config.Warn(ErrorCode.none, "DrareNo.ContentServer.Wrapper.CreateFolder. Invalid nickname '" + nickname + "': Nicknames must be unique, nickname reverted to item id", null);
                        else
                            throw;
                    }
                }
            }
            // Set even after a nickname warning, so later rules still nest under this folder. An
            // existing folder outside Always mode also becomes the parent.
            ruleSet.Context.CurrentNode = node;
        }

        /// <summary>
        /// Resolves name, comment and nickname for one item through the evaluator. Rule-level
        /// comment and nickname take priority; a field labelled 'comment' or 'nickname' is used
        /// only when the rule value is empty or fails to evaluate. Evaluation errors are logged,
        /// and the text is left unevaluated.
        /// </summary>
        private void EvaluateFields(Config.Rule rule, Evaluator evaluator, Dictionary<string, string> fields, string file, ref string name, ref string comment, ref string nickname)
        {
            // The incoming name is the caller's default and is used only when the rule name is
            // empty.
            name = rule.Name.Length > 0 ? rule.Name : name;
            comment = rule.Comment;
            nickname = rule.Nickname;

            // Counter shows how many items this rule has created so far, because it is set before
            // each evaluation and increased after each creation.
            evaluator.Variables["counter"] = string.Format("{0}", rule.Counter);
            // With no file, as for folders, the file variables are reset to empty strings instead
            // of keeping the values from the previous file.
            evaluator.Variables["filename"] = string.IsNullOrEmpty(file) ? "" : Path.GetFileName(file);
            evaluator.Variables["filepath"] = string.IsNullOrEmpty(file) ? "" : Path.GetFullPath(file);
            evaluator.Variables["extension"] = string.IsNullOrEmpty(file) ? "" : GetFileExtension(file);

            try
            {
                name = evaluator.Evaluate(name, fields);
            }
            catch (Exception e) { Logger.TraceException(e); }

            bool evaluateComment = true;
            try
            {
                // comment could be alternatively define in the rule and in the field
                if (comment.Length > 0)
                {
                    comment = evaluator.Evaluate(comment, fields);
                    evaluateComment = false;
                }
            }
            catch (Exception e) { Logger.TraceException(e); }

            bool evaluateNickname = true;
            try
            {
                // nickname could be alternatively define in the rule and in the field
                if (nickname.Length > 0)
                {
                    nickname = evaluator.Evaluate(nickname, fields);
                    evaluateNickname = false;
                }
            }
            catch (Exception e) { Logger.TraceException(e); }

            foreach (Field field in rule.Fields)
            {
                // If several fields carry the same label, the last one in rule.Fields wins.
                if (field.Label == "comment" & evaluateComment)
                {
                    try
                    {
                        comment = evaluator.Evaluate(field.Value, fields);
                    }
                    catch (Exception e) { Logger.TraceException(e); }
                }
                if (field.Label == "nickname" & evaluateNickname)
                {
                    try
                    {
                        nickname = evaluator.Evaluate(field.Value, fields);
                    }
                    catch (Exception e) { Logger.TraceException(e); }
                }
            }
        }

        /// <summary>
        /// Finds the existing item a rule targets. With no anchor, it looks up name under the
        /// current parent and can return null. With 'ObjectId' or 'Nickname', name is read as an id
        /// or a nickname, and the item has to exist or an exception is thrown. Any other anchor
        /// value also throws, because no lookup is made.
        /// </summary>
        private DmRef.Node GetReferenceItem(Config.RuleSet ruleset, ref Config.Rule rule, ref string name)
        {
            DmRef.Node node = null;
            if (string.IsNullOrEmpty(rule.Anchor))
            {
                node = Find(ruleset.Context.CurrentNode, name);
                return node;
            }

            if (rule.Anchor == "ObjectId")
            {
                try
                {
                    int objId;
                    // A name that is not a number becomes id 0.
                    int.TryParse(name, out objId);
                    node = _fDocManService.GetNode(ref _fDocManAuth, objId);
                }
                catch (Exception ex)
                {
                    Logger.TraceException(ex);
                    throw new Exception("Item not found with " + rule.Anchor + " anchor: '" + name + "'");
                }
            }
            else if (rule.Anchor == "Nickname")
            {
                try
                {
                    node = _fDocManService.GetNodeByNickname(ref _fDocManAuth, name);
                }
                catch (Exception ex)
                {
                    Logger.TraceException(ex);
                    throw new Exception("Item not found with " + rule.Anchor + " anchor: '" + name + "'");
                }
            }

            if (node == null)
            {
                throw new Exception("Item not found with " + rule.Anchor + " anchor: '" + name + "'");
            }

            // Example: anchor 'Nickname' with name 'report' finds the item, and name becomes the
            // item's stored Name, so later creation and updates use that name.
            name = node.Name;
            ruleset.Context.CurrentNode = node;
            return node;
        }

        /// <summary>
        /// Looks up a child of root by exact name; root must not be null, because its ID is read.
        /// </summary>
        public DmRef.Node Find(DmRef.Node root, string name)
        {
            return _fDocManService.GetNodeByName(ref _fDocManAuth, root.ID, name);
        }

        /// <summary>
        /// Writes nickname and comment to the server only when at least one of them is non-empty,
        /// so empty values here cause no call and clear nothing. Errors are logged and rethrown so
        /// callers can sort out nickname faults.
        /// </summary>
        private void UpdateNode(DmRef.Node node, string comment, string nickname)
        {
            try
            {
                bool isUpdated = false;
                if (!string.IsNullOrEmpty(nickname))
                {
                    node.Nickname = nickname;
                    isUpdated = true;
                }

                if (!string.IsNullOrEmpty(comment))
                {
                    node.Comment = comment;
                    isUpdated = true;
                }

                if (isUpdated)
                {
                    _fDocManService.UpdateNode(ref _fDocManAuth, node);
                }

            }
            catch (Exception ex)
            {
                Logger.TraceException(ex);
                throw;
            }
        }

        /// <summary>
        /// Builds the metadata for a new or updated item from the parent's metadata plus the rule
        /// fields. Field labels are split on '.', and the first and third parts give the category
        /// id and the attribute id. Each category id becomes an attribute group once per call:
        /// either the parent's group for that category or a template at the category's current
        /// version. Each field value is evaluated, split on ';', and stored by the type of the data
        /// value.
        /// </summary>
        private DmRef.Metadata GetMetadata(DmRef.Node parent, Config.Rule rule, Evaluator evaluator, Dictionary<string, string> fields)
        {
            SortedList attribGroups = new SortedList();
            // When the parent has metadata, that same object is changed in place, so the parent
            // node held in memory changes as well.
            DmRef.Metadata metadata = parent.Metadata ?? new DmRef.Metadata();
            if (rule.Fields.Count > 0)
            {
                foreach (Field field in rule.Fields)
                {
                    if (field.Label == "comment" | field.Label == "nickname")
                        continue;

                    string[] splites = field.Label.Split(new[] { '.' });
                    string id = splites[0];
                    // A label needs at least three parts; 'comment' and 'nickname' have already
                    // been skipped above.
                    string attribId = splites[2];

                    DmRef.AttributeGroup attribGroup;
                    try
                    {
                        // SortedList returns null for a missing key, so the first field of a
                        // category gets null here and goes on to the lookup below.
                        attribGroup = (DmRef.AttributeGroup)attribGroups[id];

                    }
                    catch (Exception ex)
                    {
                        attribGroup = null;
                        Logger.TraceException(ex);
                    }
                    if (attribGroup == null)
                    {
                        int ID;
                        int.TryParse(id, out ID);
                        DmRef.Node node = _fDocManService.GetNode(ref _fDocManAuth, ID);

                        // Example: category node 5123 at version 3 gives the template key
                        // '5123.3'.
                        string category =
                            string.Format("{0}.{1}", node.ID, node.VersionInfo.VersionNum);

                        if (metadata.AttributeGroups != null)
                        {
                            foreach (DmRef.AttributeGroup group in metadata.AttributeGroups)
                            {
                                string[] splits = group.Key.Split(new[] { '.' });
                                // A parent group with the same category id is reused even at
                                // another version, with a warning; if several groups match, the
                                // last one wins.
                                if (splits[0] == "" + node.ID)
                                {
                                    attribGroup = group;
                                    if (splits[1] != "" + node.VersionInfo.VersionNum)
                                    {
                                        Config.Warn(ErrorCode.none, "Category '" + splits[0] + "' from rule is found on the object but has not the correct version: " + splits[1], null);
                                    }
                                }
                            }
                        }

                        if (attribGroup == null)
                        {
                            // The template is added to the end of the group array; Array.Resize on
                            // a null array creates a new one-element array.
                            attribGroup = _fDocManService.GetAttributeGroupTemplate(ref _fDocManAuth, "Category", category);

                            DmRef.AttributeGroup[] groups = metadata.AttributeGroups;
                            Array.Resize(ref groups, (groups?.Length ?? 0) + 1);

                            groups[groups.Length - 1] = attribGroup;
                            metadata.AttributeGroups = groups;
                        }

                        // Caching by category id makes later fields of the same category fill the
                        // same group.
                        attribGroups.Add(id, attribGroup);
                    }

                    if (attribGroup != null)
                    {
                        foreach (DmRef.DataValue dataValue in attribGroup.Values)
                        {
                            // Data value keys have the form '<group key>.<attribute id>', for
                            // example '5123.3.2' for attribute 2 of the group above.
                            if (dataValue.Key == attribGroup.Key + "." + attribId)
                            {
                                string type = dataValue.GetType().Name;
                                string value = null;
                                try
                                {
                                    value = evaluator.Evaluate(field.Value, fields);
                                }
                                catch (Exception ex)
                                {
                                    Logger.TraceException(ex);
                                }

                                // A value that failed to evaluate leaves this data value as it
                                // was.
                                if (value == null)
                                {
                                    continue;
                                }
                                // Example: 'a;;c' on a string attribute gives three values with
                                // the middle one null; the array is created again at index 0, so
                                // earlier values are replaced, not merged.
                                string[] items = value.Split(new[] { ';' });
                                int index = 0;
                                foreach (string item in items)
                                {
                                    switch (type.ToLower())
                                    {
                                        case "stringvalue":
                                            {
                                                DmRef.StringValue sValue = (DmRef.StringValue)dataValue;
                                                if (sValue.Values == null || index == 0)
                                                    sValue.Values = new string[items.Length];

                                                if (item.Length == 0)
                                                    sValue.Values[index] = null;
                                                else
                                                    sValue.Values[index] = item;
                                            }
                                            break;
                                        case "booleanvalue":
                                            {
                                                DmRef.BooleanValue bValue = (DmRef.BooleanValue)dataValue;
                                                if (bValue.Values == null || index == 0)
                                                    bValue.Values = new bool?[items.Length];

                                                bool b;
                                                // Boolean and integer entries have to parse; a
                                                // single bad entry aborts the whole item with an
                                                // exception that shows the full value text.
                                                if (bool.TryParse(item, out b))
                                                {
                                                    bValue.Values[index] = b;
                                                }
                                                else
                                                {
                                                    throw new Exception("Invalid boolean property value: " + value);
                                                }
                                            }
                                            break;
                                        case "integervalue":
                                            {
                                                DmRef.IntegerValue bValue = (DmRef.IntegerValue)dataValue;
                                                if (bValue.Values == null || index == 0)
                                                    bValue.Values = new int?[items.Length];

                                                int n;
                                                if (int.TryParse(item, out n))
                                                {
                                                    bValue.Values[index] = n;
                                                }
                                                else
                                                {
                                                    throw new Exception("Invalid integer property value: " + value);
                                                }
                                            }
                                            break;
                                        case "realvalue":
                                            {
                                                DmRef.RealValue rValue = (DmRef.RealValue)dataValue;
                                                if (rValue.Values == null || index == 0)
                                                    rValue.Values = new double?[items.Length];

                                                // The text is parsed as a double.
                                                // Parsing uses the current culture's decimal
                                                // separator.
                                                double r;
                                                if (double.TryParse(item, out r))
                                                {
                                                    rValue.Values[index] = r;
                                                }
                                                else
                                                {
                                                    throw new Exception("Invalid real property value: " + value);
                                                }
                                            }
                                            break;
                                        case "datevalue":
                                            {
                                                DmRef.DateValue rValue = (DmRef.DateValue)dataValue;
                                                if (rValue.Values == null || index == 0)
                                                    rValue.Values = new DateTime?[items.Length];

                                                rValue.Values[index] = Tools.CreateDateTime(item);
                                            }
                                            break;
                                        default:
                                            // Any other data value class stops the item with an
                                            // exception naming that class.
                                            throw new Exception("Attribute type is not supported: " + type);
                                    }
                                    index++;
                                }
                                // Only the first matching data value is filled for each field.
                                break;
                            }
                        }
                    }
                }
            }
            return metadata;
        }
    }
}
