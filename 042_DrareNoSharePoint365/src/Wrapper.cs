using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using DrareNo.Base;
using Newtonsoft.Json.Linq;

namespace DrareNo.SharePoint365
{
    /// <summary>
    /// SharePoint document libraries through the Graph API: the sites' libraries (drives) are the
    /// databases, their folders the nodes and the library columns the index fields. Each rule
    /// uploads the object's files into its folder, sets the evaluated columns on them and applies
    /// its overwrite mode.
    /// </summary>
    internal class Wrapper : OAuthWebWrapper
    {
        #region Local data

        private string _site = "";
        private string _database = "";
        private string _appKey = "";
        private string _appSecret = "";
        private OAuthBrokerDelegate _oauthBrokerDelegate;

        #endregion

        #region Public data

        public class Context
        {
            public string CurrentNode;
        }

        /// <summary>
        /// Built lazily from the app key, secret, callback and proxy; changing any of them
        /// rebuilds it (and so the broker).
        /// </summary>
        protected override OAuthBrokerDelegateBase OAuthBrokerDelegate
        {
            get
            {
                if (_oauthBrokerDelegate == null)
                {
                    _oauthBroker = null;
                    _oauthBrokerDelegate = String.IsNullOrEmpty(_appKey) ? new OAuthBrokerDelegate() :
                        String.IsNullOrEmpty(OauthCallback) ? new OAuthBrokerDelegate(_appKey, _appSecret) :
                        new OAuthBrokerDelegate(_appKey, _appSecret, OauthCallback);
                    _oauthBrokerDelegate.Proxy = GetProxy();
                }
                return _oauthBrokerDelegate;
            }
        }

        #endregion

        public Wrapper(ConfigBase config) : base(config) { }

        #region Parameters

        public override List<string> GetLogins()
        {
            return OAuthBrokerDelegate.GetLogins(null, "graph");
        }

        public override string GetParameter(string label)
        {
            // Falls back to the signed-in user's id when no OAuth user has been set.
            if ("oauthUser".Equals(label, StringComparison.InvariantCultureIgnoreCase))
            {
                if (String.IsNullOrEmpty(OauthUser) && User != null) OauthUser = User.Id;
                return OauthUser;
            }
            return base.GetParameter(label);
        }

        public override bool SetParameter(string label, string value)
        {
            Logger.TraceVerbose("SharePoint365.Wrapper.SetParameter:: \"" + label + "\"");

            if (String.IsNullOrEmpty(label)) return false;
            switch (label.ToLowerInvariant())
            {
                case "site":
                    _site = value ?? "";
                    return true;
                case "database":
                    _database = value ?? "";
                    return true;
                case "oauthappkey":
                    _appKey = value ?? "";
                    DoInvalidate();
                    return true;
                case "oauthappsecret":
                    _appSecret = value ?? "";
                    DoInvalidate();
                    return true;
                case "oauthcallback":
                case "proxyhost":
                case "proxyport":
                case "proxybypass":
                case "proxybypasslist":
                    DoInvalidate();
                    break;
            }
            return base.SetParameter(label, value);
        }

        #endregion

        #region Connection

        protected override void DoInvalidate()
        {
            _oauthBrokerDelegate = null;
            base.DoInvalidate();
        }

        /// <summary>
        /// Takes the saved tokens of the OAuth user, refreshes them once expired and checks them
        /// against the service.
        /// </summary>
        protected override bool DoLogin()
        {
            OAuthBrokerDelegateBase broker;
            try
            {
                // Taking the saved tokens refreshes them when they have expired.
                broker = OAuthBroker;
                if (!broker.HasTokens())
                    throw new ICException(ErrorCode.Unauthorized, "Not signed in", "No saved login for '" + OauthUser + "'");
                if (broker.ExpiresAt <= Tools.ToUnixTimeMillis(DateTime.Now))
                {
                    if (!broker.RefreshAccessToken()) throw new ICException(broker.LastError.Code, broker.LastError.Message, broker.LastError.Text);
                    broker.SaveTokens(null, OauthUser);
                }
            }
            catch (WebException ex)
            {
                throw new ICException(ErrorCode.TokenExpired, "Bad or expired token", ReadError(ex));
            }
            if (!broker.CheckAccessToken()) throw new ICException(broker.LastError.Code, broker.LastError.Message, broker.LastError.Text);
            if (User == null) User = broker.GetUser();
            return base.DoLogin();
        }

        protected override void DoLogout()
        {
            _oauthBrokerDelegate = null;
            base.DoLogout();
        }

        #endregion

        #region Browsing

        /// <summary>The document libraries of every site, as "site/library".</summary>
        public override List<Database> GetDatabases()
        {
            var databases = new List<Database>();
            if (!Connect()) return databases;
            foreach (var site in Get("sites?search=*")["value"])
                foreach (var drive in Get("sites/" + Escape((string)site["id"]) + "/drives")["value"])
                    databases.Add(new Database { Id = (string)site["id"] + "/" + (string)drive["id"], Name = (string)site["displayName"] + "/" + (string)drive["name"] });
            return databases;
        }

        /// <summary>The folders (and files when showFiles is set) under a folder id, or under the library's root.</summary>
        public override List<Node> GetNodes(string id)
        {
            var nodes = new List<Node>();
            if (!Connect()) return nodes;
            var items = Get(Drive() + (String.IsNullOrEmpty(id) ? "/root" : "/items/" + Escape(id)) + "/children")["value"];
            foreach (var item in items)
            {
                if (item["folder"] == null && !ShowFiles) continue;
                var parent = ((string)item["parentReference"]?["path"] ?? "").Split(new[] { ':' }, 2);
                var path = (parent.Length > 1 ? parent[1] : "").Trim('/');
                nodes.Add(new Node
                {
                    Id = (string)item["id"],
                    Name = (string)item["name"],
                    Path = path.Length > 0 ? path + "/" + (string)item["name"] : (string)item["name"],
                    ParentId = id,
                    Type = item["folder"] != null ? "folder" : "file",
                    IsRoot = String.IsNullOrEmpty(id),
                    Selectable = item["folder"] != null
                });
            }
            return nodes;
        }

        /// <summary>The library's columns that can be written.</summary>
        public override List<IndexField> GetIndexFields(string id)
        {
            var fields = new List<IndexField>();
            if (!Connect()) return fields;
            foreach (var column in Get(Drive() + "/list/columns")["value"])
            {
                if ((bool?)column["readOnly"] == true) continue;
                fields.Add(new IndexField
                {
                    Id = (string)column["name"],
                    Name = (string)column["displayName"] ?? (string)column["name"],
                    Type = column.Children<JProperty>().Select(p => p.Name).FirstOrDefault(n => column[n] is JObject) ?? "text",
                    Required = (bool?)column["required"] == true,
                    Hidden = (bool?)column["hidden"] == true
                });
            }
            return fields;
        }

        #endregion

        #region Output

        public override bool AddObject<T>(T ruleSetBase, Evaluator evaluator, Dictionary<string, string> fields, IEnumerable<string> files)
        {
            Logger.TraceVerbose("SharePoint365.Wrapper.AddObject::");

            var fileList = files as IList<string> ?? files.ToList();
            var ruleSet = ruleSetBase as Config.RuleSet;
            if (ruleSet == null) throw new ICException(ErrorCode.Internal, "Internal error", "Provided ruleset is incompatible");
            if (ruleSet.Context == null) ruleSet.Context = new Context();

            foreach (var ruleBase in ruleSet.Rules)
            {
                var rule = (Config.Rule)ruleBase;
                var folder = (rule.Path ?? "").Trim('/');
                var sub = String.IsNullOrEmpty(rule.PathExpr) ? "" : evaluator.Evaluate(rule.PathExpr, fields).Trim('/');
                if (sub.Length > 0) folder = folder.Length > 0 ? folder + "/" + sub : sub;
                ruleSet.Context.CurrentNode = folder;

                var name = CleanName(evaluator.Evaluate(rule.Name, fields));
                if (String.IsNullOrEmpty(name)) throw new ICException(ErrorCode.AddObjectInvalidFileName, "Invalid name", "The name of the object is empty");

                var values = new JObject();
                foreach (var field in rule.Fields)
                    values[field.Label] = evaluator.Evaluate(field.Value, fields);

                for (int i = 0; i < fileList.Count; i++)
                {
                    var extension = Path.GetExtension(fileList[i]);
                    var fileName = (fileList.Count > 1 ? name + "_" + (i + 1) : name) + extension;
                    var item = Upload(folder, fileName, fileList[i], rule.Overwrite);
                    if (item != null && values.Count > 0)
                        Send("PATCH", Drive() + "/items/" + Escape((string)item["id"]) + "/listItem/fields", values);
                }
            }
            return true;
        }

        /// <summary>
        /// Uploads a file: None fails when the file exists, AllVersions adds a version to it,
        /// FirstVersionOnly keeps the existing file and Increment uploads under a new name.
        /// Returns the item uploaded, or null when the existing file is kept.
        /// </summary>
        private JObject Upload(string folder, string fileName, string file, ConfigBase.OverWrite overwrite)
        {
            string behavior;
            switch (overwrite)
            {
                case ConfigBase.OverWrite.AllVersions: behavior = "replace"; break;
                case ConfigBase.OverWrite.Increment: behavior = "rename"; break;
                default: behavior = "fail"; break;
            }
            var path = (folder.Length > 0 ? folder + "/" : "") + fileName;
            try
            {
                return Send("PUT", Drive() + "/root:/" + String.Join("/", path.Split('/').Select(Escape)) + ":/content?@microsoft.graph.conflictBehavior=" + behavior, File.ReadAllBytes(file), "application/octet-stream");
            }
            catch (ICException ex) when (ex.Code == ErrorCode.AlreadyExists)
            {
                if (overwrite == ConfigBase.OverWrite.FirstVersionOnly) return null;
                throw;
            }
        }

        /// <summary>Characters a SharePoint file name can't hold become '_'.</summary>
        private static string CleanName(string name)
        {
            foreach (var c in "\"*:<>?/\\|#%")
                name = name.Replace(c, '_');
            return name.Trim();
        }

        #endregion

        #region Graph requests

        private string Drive()
        {
            var drive = _database.Contains("/") ? _database.Substring(_database.LastIndexOf('/') + 1) : _database;
            if (String.IsNullOrEmpty(drive)) throw new ICException(ErrorCode.NotConfigured, "Missing configuration", "No document library (database) is set");
            return "drives/" + Escape(drive);
        }

        private static string Escape(string value) => Uri.EscapeDataString(value ?? "");

        private JObject Get(string path) => Send("GET", path, null, null);

        private JObject Send(string method, string path, JObject body) => Send(method, path, Encoding.UTF8.GetBytes(body.ToString()), "application/json");

        /// <summary>A Graph call with the access token; a Graph error becomes an ICException.</summary>
        private JObject Send(string method, string path, byte[] body, string contentType)
        {
            var broker = OAuthBroker;
            var request = (HttpWebRequest)WebRequest.Create(broker.ApiEndpointUrl + path);
            request.Method = method;
            request.Headers[HttpRequestHeader.Authorization] = "Bearer " + broker.GetAccessToken();
            request.Proxy = GetProxy();
            try
            {
                if (body != null)
                {
                    request.ContentType = contentType;
                    request.ContentLength = body.Length;
                    using (var stream = request.GetRequestStream())
                        stream.Write(body, 0, body.Length);
                }
                using (var response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    var text = reader.ReadToEnd();
                    return String.IsNullOrEmpty(text) ? new JObject() : JObject.Parse(text);
                }
            }
            catch (WebException ex)
            {
                var status = (ex.Response as HttpWebResponse)?.StatusCode;
                var code = status == HttpStatusCode.Conflict ? ErrorCode.AlreadyExists :
                           status == HttpStatusCode.Unauthorized ? ErrorCode.Unauthorized :
                           status == HttpStatusCode.NotFound ? ErrorCode.UnavailableResource :
                           status == HttpStatusCode.BadRequest ? ErrorCode.BadRequest : ErrorCode.COMMUNICATIONERROR;
                throw new ICException(code, "Graph error", method + " " + path + ": " + ReadError(ex));
            }
        }

        /// <summary>The message of a Graph or token error answer, else the exception's.</summary>
        private static string ReadError(WebException ex)
        {
            if (ex.Response == null) return ex.Message;
            using (var reader = new StreamReader(ex.Response.GetResponseStream()))
            {
                var text = reader.ReadToEnd();
                try
                {
                    var json = JObject.Parse(text);
                    return (string)(json["error"] as JObject)?["message"] ?? (string)json["error_description"] ?? text;
                }
                catch (Newtonsoft.Json.JsonException)
                {
                    return String.IsNullOrEmpty(text) ? ex.Message : text;
                }
            }
        }

        #endregion
    }
}
