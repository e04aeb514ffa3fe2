using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;

namespace DrareNo.Base
{
    /// <summary>
    /// The connector's link to its target system. Connect() runs, once, validation, login,
    /// initialisation and connection (the Do* steps the connector overrides); the browse calls
    /// (Get*) and the output calls (AddObject, AddSignal) are the connector's. The common
    /// parameters (objectName, objectType, objectClass, overwrite, node, showFiles) are kept here
    /// and written back by the connector's "configuration" parameter.
    /// </summary>
    public abstract class Wrapper
    {
        bool _valid;
        bool _logged;
        bool _initialized;
        bool _connected;
        readonly List<Field> _fields = new List<Field>();

        public ConfigBase Config { get; }
        public string ObjectName { get; set; } = "name";
        public string ObjectType { get; set; } = "";
        public string ObjectClass { get; set; } = "";
        public string Overwrite { get; set; } = "";
        public string Node { get; set; } = "";
        public bool ShowFiles { get; set; }
        public User User { get; set; }
        public ErrorMessage LastError { get; set; }

        protected bool Connected
        {
            get => _connected;
            set => _connected = value;
        }

        protected Wrapper(ConfigBase config)
        {
            Config = config;
        }

        #region Parameters

        /// <summary>Sets a common parameter; false for a label the connector must handle itself.</summary>
        public virtual bool SetParameter(string label, string value)
        {
            if (String.IsNullOrEmpty(label))
                return false;
            switch (label.ToLowerInvariant())
            {
                case "objectname":
                    ObjectName = String.IsNullOrEmpty(value) ? "name" : value;
                    return true;
                case "objecttype":
                    ObjectType = value ?? "";
                    return true;
                case "objectclass":
                    ObjectClass = value ?? "";
                    return true;
                case "overwrite":
                    Overwrite = value ?? "";
                    return true;
                case "node":
                    Node = value ?? "";
                    return true;
                case "showfiles":
                    ShowFiles = Tools.CreateLogical(value);
                    return true;
            }
            return Config.SetParameter(label, value);
        }

        public virtual string GetParameter(string label)
        {
            if (String.IsNullOrEmpty(label))
                return "";
            switch (label.ToLowerInvariant())
            {
                case "objectname": return ObjectName;
                case "objecttype": return ObjectType;
                case "objectclass": return ObjectClass;
                case "overwrite": return Overwrite;
                case "node": return Node;
                case "showfiles": return ShowFiles.ToString();
                case "configuration": return Config.GetConfiguration();
            }
            return "";
        }

        /// <summary>Stores the expression of an index field for the "configuration" parameter; returns the fields kept.</summary>
        public virtual List<IndexField> SetIndexFields(string id, string label, string value)
        {
            _fields.RemoveAll(f => f.Label == label);
            if (!String.IsNullOrEmpty(value))
                _fields.Add(new Field(label, value));
            return _fields.Select(f => new IndexField { Id = f.Label, Name = f.Label, Value = f.Value }).ToList();
        }

        /// <summary>The index fields set through SetIndexFields as rule &lt;field&gt; elements.</summary>
        protected string WriteFields()
        {
            var sb = new StringBuilder();
            foreach (var field in _fields)
                sb.Append("<field label=\"").Append(SecurityElementEscape(field.Label)).Append("\">")
                  .Append(SecurityElementEscape(field.Value)).Append("</field>");
            return sb.ToString();
        }

        static string SecurityElementEscape(string s) => System.Security.SecurityElement.Escape(s ?? "");

        #endregion

        #region Connection

        public bool Connect()
        {
            if (_connected)
                return true;
            if (!_valid)
                _valid = DoValidation();
            if (!_valid)
                return false;
            if (!_logged)
                _logged = DoLogin();
            if (!_logged)
                return false;
            if (!_initialized)
                _initialized = DoInitialization();
            if (!_initialized)
                return false;
            _connected = DoConnection();
            return _connected;
        }

        public void Disconnect()
        {
            if (_connected)
                DoCloseConnection();
            _connected = false;
            if (_logged)
                DoLogout();
            _logged = false;
            _initialized = false;
            DoReset();
        }

        public virtual bool IsConnected() => _connected;
        public bool IsValid() => _valid;
        public bool IsLogged() => _logged;
        public bool IsInitialized() => _initialized;
        public virtual bool IsAuthorized() => _logged;

        protected virtual bool DoValidation() => true;
        protected virtual bool DoLogin() => true;
        protected virtual bool DoInitialization() => true;
        protected virtual bool DoConnection() => true;

        /// <summary>Closes the connection: the connection step must run again (the login is kept).</summary>
        protected virtual void DoCloseConnection()
        {
            _connected = false;
        }

        /// <summary>Logs out: the connection and the login steps must run again.</summary>
        protected virtual void DoLogout()
        {
            _connected = false;
            _logged = false;
            _initialized = false;
        }

        protected virtual void DoReset()
        {
        }

        protected virtual void DoInvalidate()
        {
            _valid = false;
            _connected = false;
        }

        #endregion

        #region Browsing

        public virtual List<string> GetLogins() => new List<string>();
        public virtual User GetUser() => User;
        public virtual List<Database> GetDatabases() => new List<Database>();
        public virtual List<DataSource> GetDataSources() => new List<DataSource>();
        public virtual List<string> GetData(string id) => new List<string>();
        public virtual List<Node> GetNodes(string id) => new List<Node>();
        public virtual Node GetNode(string id) => null;
        public virtual string GetPath(string id) => id;
        public virtual List<string> GetList(string id) => new List<string>();
        public virtual List<ObjectType> GetObjectTypes(string id) => new List<ObjectType>();

        /// <summary>The object types at the top (no id).</summary>
        public List<ObjectType> GetObjectTypes() => GetObjectTypes(null);
        public virtual List<ObjectClass> GetObjectClasses(string id) => new List<ObjectClass>();
        public virtual List<IndexField> GetIndexFields(string id) => new List<IndexField>();

        public virtual bool Download(string id, string target) =>
            throw new ICException(ErrorCode.NotSupported, "Not supported", "Download is not supported");

        public virtual bool Delete(string id) =>
            throw new ICException(ErrorCode.NotSupported, "Not supported", "Delete is not supported");

        public virtual bool Upload(string id, string name, string type, string path) =>
            throw new ICException(ErrorCode.NotSupported, "Not supported", "Upload is not supported");

        #endregion

        #region Output

        public virtual bool AddObject<T>(T ruleSetBase, Evaluator evaluator, Dictionary<string, string> fields, IEnumerable<string> files) where T : RuleSetBase =>
            throw new ICException(ErrorCode.NotSupported, "Not supported", "AddObject is not supported");

        public virtual bool AddSignal<T>(T ruleSetBase, Evaluator evaluator, Dictionary<string, string> fields) where T : RuleSetBase => true;

        /// <summary>The extension of a file without its dot ("tif" for "a.tif").</summary>
        protected static string GetFileExtension(string file)
        {
            var extension = Path.GetExtension(file ?? "");
            return String.IsNullOrEmpty(extension) ? "" : extension.Substring(1);
        }

        #endregion
    }

    /// <summary>A wrapper whose target is reached over HTTP, with the proxy parameters.</summary>
    public abstract class WebWrapper : Wrapper
    {
        public string ProxyHost { get; set; } = "";
        public int ProxyPort { get; set; }
        public bool ProxyBypass { get; set; }
        public string ProxyBypassList { get; set; } = "";
        public WebProxy Proxy { get; set; }

        protected WebWrapper(ConfigBase config)
            : base(config)
        {
        }

        public override bool SetParameter(string label, string value)
        {
            if (base.SetParameter(label, value))
                return true;
            switch ((label ?? "").ToLowerInvariant())
            {
                case "proxyhost":
                    ProxyHost = value ?? "";
                    break;
                case "proxyport":
                    ProxyPort = Int32.TryParse(value, out var port) ? port : 0;
                    break;
                case "proxybypass":
                    ProxyBypass = Tools.CreateLogical(value);
                    break;
                case "proxybypasslist":
                    ProxyBypassList = value ?? "";
                    break;
                default:
                    return false;
            }
            Proxy = null;
            return true;
        }

        public virtual string GetProxyUrl() =>
            String.IsNullOrEmpty(ProxyHost) ? "" : ProxyPort > 0 ? "http://" + ProxyHost + ":" + ProxyPort : "http://" + ProxyHost;

        /// <summary>The configured proxy, or none when no proxy host is set.</summary>
        public WebProxy GetProxy()
        {
            if (Proxy != null)
                return Proxy;
            var url = GetProxyUrl();
            if (String.IsNullOrEmpty(url))
                return null;
            var list = (ProxyBypassList ?? "").Split(new[] {';', ','}, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToArray();
            Proxy = new WebProxy(url, ProxyBypass, list) { Credentials = CredentialCache.DefaultCredentials };
            return Proxy;
        }
    }

    /// <summary>A web wrapper that signs in through an OAuth broker delegate.</summary>
    public abstract class OAuthWebWrapper : WebWrapper
    {
        protected object _oauthBroker;

        public string OauthCallback { get; set; }
        public string OauthUser { get; set; }

        protected OAuthWebWrapper(ConfigBase config)
            : base(config)
        {
        }

        protected abstract OAuthBrokerDelegateBase OAuthBrokerDelegate { get; }

        /// <summary>
        /// The broker of the current sign-in. A new broker without tokens takes those saved for
        /// OauthUser; expired ones are refreshed and saved again.
        /// </summary>
        protected OAuthBrokerDelegateBase OAuthBroker
        {
            get
            {
                var broker = OAuthBrokerDelegate;
                if (broker == null || _oauthBroker == broker)
                    return broker;
                _oauthBroker = broker;
                if (!broker.HasTokens() && !String.IsNullOrEmpty(OauthUser) && broker.SetTokens(null, OauthUser)
                    && broker.ExpiresAt <= Tools.ToUnixTimeMillis(DateTime.Now) && broker.RefreshAccessToken())
                    broker.SaveTokens(null, OauthUser);
                return broker;
            }
        }

        public override bool SetParameter(string label, string value)
        {
            switch ((label ?? "").ToLowerInvariant())
            {
                case "oauthcallback":
                    OauthCallback = value;
                    return true;
                case "oauthuser":
                    OauthUser = value;
                    _oauthBroker = null;
                    return true;
            }
            return base.SetParameter(label, value);
        }

        public override bool IsAuthorized() => OAuthBroker != null && OAuthBroker.HasTokens();
    }

    /// <summary>
    /// The OAuth steps of one service (authorisation URL, code exchange, refresh, token storage);
    /// the connector overrides the service-specific ones. Tokens are kept per user in an INI file
    /// (keys "name.userId", values encrypted).
    /// </summary>
    public abstract class OAuthBrokerDelegateBase
    {
        public string ConsumerKey { get; set; }
        public string ConsumerSecret { get; set; }
        public string Callback { get; set; }
        public string OAuthCode { get; set; }
        public string OAuthToken { get; set; }
        public string OAuthRefreshToken { get; set; }
        public long ExpiresAt;
        public WebProxy Proxy { get; set; }
        public ErrorMessage LastError { get; private set; }

        protected OAuthBrokerDelegateBase(string consumerKey, string consumerSecret, string callback)
        {
            ConsumerKey = consumerKey;
            ConsumerSecret = consumerSecret;
            Callback = callback;
        }

        public abstract string ApiEndpointUrl { get; }

        public abstract string GetAuthorizationUrl();
        public abstract bool GetAuthorizationCode(string url);
        public abstract bool ExchangeAuthorizationCode();
        public virtual bool RefreshAccessToken() => false;
        public abstract string GetAccessToken();
        public abstract bool CheckAccessToken();
        public abstract string GetTokens();
        public abstract bool SetTokens(string token);
        public abstract bool SetTokens(string path, string userId);
        public abstract bool SaveTokens(string path, string userId);
        public abstract bool DeleteTokens(string path, string userId);
        public abstract bool HasTokens();
        public abstract User GetUser();
        public virtual void SetUser(User user)
        {
        }
        public virtual string GetTokenPart(string part) => null;

        /// <summary>The user ids that have tokens saved in the section.</summary>
        public virtual List<string> GetLogins(string path, string section) =>
            Ini.GetKeys(GetPath(path), section).Where(k => k.Contains(".")).Select(k => k.Substring(k.IndexOf('.') + 1)).Distinct().ToList();

        public void SetError(DrareNo.ErrorLevel level, ErrorCode code, string message, string text)
        {
            SetError(level, code, message, text, null);
        }

        public void SetError(DrareNo.ErrorLevel level, ErrorCode code, string message, string text, Exception exception)
        {
            LastError = new ErrorMessage(level, code, message, text);
            if (exception != null)
                Logger.TraceException(exception);
            Logger.TraceLog(level, code, message + ": " + text);
        }

        public void ClearError() => LastError = null;

        #region Token storage

        /// <summary>The token file: the given path, or DrareNo\tokens.ini in the user's application data.</summary>
        protected string GetPath(string path)
        {
            if (!String.IsNullOrEmpty(path))
                return path;
            return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DrareNo", "tokens.ini");
        }

        protected string GetValue(string path, string section, string key, string userId)
        {
            var value = Ini.GetValue(GetPath(path), section, key + "." + userId, null);
            return value == null ? null : Crypto.Decrypt(value);
        }

        protected void SetValue(string path, string section, string key, string value, string userId)
        {
            Ini.WriteValue(GetPath(path), section, key + "." + userId, Crypto.Encrypt(value ?? ""));
        }

        protected void DeleteValue(string path, string section, string key, string userId)
        {
            Ini.WriteValue(GetPath(path), section, key + "." + userId, null);
        }

        #endregion

        #region HTTP

        protected static string EncodeUrl(string value) => HttpUtility.UrlEncode(value ?? "");

        /// <summary>The value of a query parameter of a URL or of a form-encoded answer.</summary>
        protected static string GetParameterFromUrl(string url, string name)
        {
            if (String.IsNullOrEmpty(url))
                return null;
            var q = url.IndexOf('?');
            var query = q >= 0 ? url.Substring(q + 1) : url;
            var hash = query.IndexOf('#');
            if (hash >= 0)
                query = query.Substring(0, hash);
            return HttpUtility.ParseQueryString(query)[name];
        }

        protected string Get(string url)
        {
            var request = (HttpWebRequest) WebRequest.Create(url);
            request.Method = "GET";
            if (Proxy != null)
                request.Proxy = Proxy;
            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
                return reader.ReadToEnd();
        }

        protected string PostWithContent(string url, string content)
        {
            var request = (HttpWebRequest) WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            if (Proxy != null)
                request.Proxy = Proxy;
            var data = Encoding.UTF8.GetBytes(content ?? "");
            using (var stream = request.GetRequestStream())
                stream.Write(data, 0, data.Length);
            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
                return reader.ReadToEnd();
        }

        /// <summary>A request to the API (ApiEndpointUrl, or the given endpoint) with the access token.</summary>
        protected HttpWebRequest GetApiRequest(string path, string method, string endpoint = null)
        {
            var baseUrl = endpoint ?? ApiEndpointUrl;
            var url = endpoint != null ? baseUrl : baseUrl.TrimEnd('/') + "/" + path;
            var request = (HttpWebRequest) WebRequest.Create(url);
            request.Method = method;
            request.Headers[HttpRequestHeader.Authorization] = "Bearer " + GetAccessToken();
            if (Proxy != null)
                request.Proxy = Proxy;
            return request;
        }

        #endregion
    }
}
