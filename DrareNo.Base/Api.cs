using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml;

namespace DrareNo.Base
{
    /// <summary>
    /// The output side of a connector, as the host drives it: Initialize with a configuration file,
    /// then fields (SetField) and objects (AddObject) or events (AddSignal), each run through the
    /// rule sets of every connection. Errors are kept for GetLastError instead of being thrown.
    /// </summary>
    public abstract class OutputBaseApi
    {
        readonly Dictionary<string, string> _fields = new Dictionary<string, string>();
        readonly Evaluator _evaluator = new Evaluator();
        ErrorMessage _lastError;
        bool _initialized;
        int _counter;
        string _key;

        public ConfigBase Config { get; }
        public string Guid { get; }

        protected OutputBaseApi(ConfigBase config, string guid = null)
        {
            Config = config;
            Guid = guid;
        }

        public bool IsInitialized() => _initialized;

        public ErrorMessage GetLastError() => _lastError ?? Config.LastError;

        public void ClearLastError()
        {
            _lastError = null;
            Config.LastError = null;
        }

        protected bool Fail(ErrorCode code, string message, string text)
        {
            _lastError = new ErrorMessage(ErrorLevel.Error, code, message, text);
            Logger.TraceLog(ErrorLevel.Error, code, message + ": " + text);
            return false;
        }

        bool Fail(Exception exception)
        {
            _lastError = ErrorMessage.From(exception);
            return false;
        }

        /// <summary>
        /// Reads the configuration file; logfile receives the log lines, trcfile the trace of
        /// created objects. A file that does not exist yet starts an empty configuration, which
        /// Setup can fill and write there.
        /// </summary>
        public bool Initialize(string config, string logfile, string trcfile)
        {
            ClearLastError();
            try
            {
                Config.SetLogFiles(logfile, trcfile);
                if (File.Exists(config))
                    Config.Load(config);
                else
                {
                    Config.FileName = config;
                    Config.Warn(ErrorCode.MissingConfiguration, "Missing configuration", "New configuration: " + config);
                }
                _initialized = true;
                return true;
            }
            catch (Exception exception)
            {
                _initialized = false;
                return Fail(exception);
            }
        }

        /// <summary>Shows the connector's setup dialog (connectors with a dialog override this).</summary>
        public virtual bool Setup()
        {
            return Fail(ErrorCode.NotSupported, "Not supported", "This connector has no setup dialog");
        }

        #region Licence

        static string RegistrationFile => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DrareNo", "register.ini");

        /// <summary>
        /// Registers the connector on this machine with the software key given as the "key"
        /// parameter; the key is kept only if the connector's CheckSoftwareKey accepts it.
        /// </summary>
        public bool Register()
        {
            ClearLastError();
            try
            {
                var key = _key ?? Ini.GetValue(RegistrationFile, Config.Name, "key", null);
                if (String.IsNullOrEmpty(key) || !Config.CheckSoftwareKey(key))
                    return Fail(ErrorCode.NotAuthorized, "Not registered",
                        String.Format("No valid software key for {0} (hardware key {1:x8})", Config.Name, Config.GetHardwareKey()));
                Ini.WriteValue(RegistrationFile, Config.Name, "key", key);
                return true;
            }
            catch (Exception exception)
            {
                return Fail(exception);
            }
        }

        public bool IsRegistered()
        {
            var key = Ini.GetValue(RegistrationFile, Config.Name, "key", null);
            return !String.IsNullOrEmpty(key) && Config.CheckSoftwareKey(key);
        }

        #endregion

        #region Parameters and fields

        /// <summary>Framework parameters (key, unitTest, interactive, baseDirectory) and, after Initialize, the connections' own.</summary>
        public bool SetParameter(string label, string value)
        {
            ClearLastError();
            try
            {
                if (String.Equals(label, "key", StringComparison.OrdinalIgnoreCase))
                {
                    _key = value;
                    return true;
                }
                if (Config.SetParameter(label, value))
                    return true;
                var handled = false;
                foreach (var connection in Config.Connections)
                    handled |= connection.Target.SetParameter(label, value);
                return handled || Fail(ErrorCode.InvalidParameter, "Invalid parameter", "Unknown parameter '" + label + "'");
            }
            catch (Exception exception)
            {
                return Fail(exception);
            }
        }

        public string GetParameter(string label)
        {
            var connection = Config.Connections.FirstOrDefault();
            return connection?.Target.GetParameter(label) ?? "";
        }

        public bool SetField(string label, string value)
        {
            _fields[label] = value ?? "";
            return true;
        }

        /// <summary>Declares a field of a host type (or only the type) for the setup dialogs.</summary>
        public bool AddField(string type, string name = null)
        {
            var t = Config.Types.FirstOrDefault(x => x.Name == type);
            if (t == null)
                Config.Types.Add(t = new Type(type));
            if (!String.IsNullOrEmpty(name) && t.Fields.All(f => f.Label != name))
                t.Fields.Add(new Field(name, ""));
            return true;
        }

        #endregion

        #region Output

        /// <summary>
        /// Runs every rule set whose type is empty or this type, on every connection, with the
        /// variables name, type and counter (one more per object). False when a target does not
        /// connect or a rule set fails.
        /// </summary>
        public bool AddObject(string type, string name, IEnumerable<string> files)
        {
            ClearLastError();
            if (!_initialized)
                return Fail(ErrorCode.NotConfigured, "Not initialized", "Initialize has not been called");
            try
            {
                var list = (files ?? Enumerable.Empty<string>()).ToList();
                _evaluator.Variables["name"] = name ?? "";
                _evaluator.Variables["type"] = type ?? "";
                _evaluator.Variables["counter"] = (++_counter).ToString();
                var result = true;
                foreach (var connection in Config.Connections)
                {
                    foreach (var ruleSet in connection.RuleSets.Where(r => String.IsNullOrEmpty(r.Type) || String.Equals(r.Type, type, StringComparison.OrdinalIgnoreCase)))
                    {
                        if (!connection.Target.Connect())
                            return GetLastError() != null ? false : Fail(ErrorCode.CannotConnect, "Cannot connect", "Connection '" + connection.Name + "' failed");
                        result &= connection.Target.AddObject(ruleSet, _evaluator, _fields, list);
                    }
                }
                return result;
            }
            catch (Exception exception)
            {
                return Fail(exception);
            }
        }

        /// <summary>An event (StartBatch, EndDocument...): every rule set runs it with the variables signal, type and name.</summary>
        public virtual bool AddSignal(string currentType, string currentName)
        {
            ClearLastError();
            if (!_initialized)
                return Fail(ErrorCode.NotConfigured, "Not initialized", "Initialize has not been called");
            try
            {
                _evaluator.Variables["signal"] = currentType ?? "";
                _evaluator.Variables["type"] = currentType ?? "";
                _evaluator.Variables["name"] = currentName ?? "";
                var result = true;
                foreach (var connection in Config.Connections)
                {
                    foreach (var ruleSet in connection.RuleSets)
                    {
                        if (!connection.Target.Connect())
                            return GetLastError() != null ? false : Fail(ErrorCode.CannotConnect, "Cannot connect", "Connection '" + connection.Name + "' failed");
                        result &= connection.Target.AddSignal(ruleSet, _evaluator, _fields);
                    }
                }
                return result;
            }
            catch (Exception exception)
            {
                return Fail(exception);
            }
        }

        /// <summary>
        /// Runs an execution file: &lt;execute&gt; with, in order, &lt;field name="..."&gt;value&lt;/field&gt;,
        /// &lt;signal type="..." name="..."/&gt; and &lt;object type="..." name="..."&gt;&lt;file&gt;path&lt;/file&gt;&lt;/object&gt;
        /// elements (relative file paths are taken from the execution file's folder). Stops at the first failure.
        /// </summary>
        public bool Execute(string input)
        {
            ClearLastError();
            try
            {
                var xml = new XmlDocument();
                xml.Load(input);
                var dir = Path.GetDirectoryName(Path.GetFullPath(input));
                foreach (var element in xml.DocumentElement.ChildNodes.OfType<XmlElement>())
                {
                    bool ok;
                    switch (element.Name)
                    {
                        case "field":
                            ok = SetField(element.GetAttribute("name"), element.InnerText);
                            break;
                        case "signal":
                            ok = AddSignal(element.GetAttribute("type"), element.GetAttribute("name"));
                            break;
                        case "object":
                            var files = element.ChildNodes.OfType<XmlElement>().Where(e => e.Name == "file")
                                .Select(e => Path.Combine(dir, e.InnerText.Trim())).ToList();
                            ok = AddObject(element.GetAttribute("type"), element.GetAttribute("name"), files);
                            break;
                        default:
                            return Fail(ErrorCode.InvalidFormat, "Invalid format", "Unknown element <" + element.Name + "> in " + input);
                    }
                    if (!ok)
                        return false;
                }
                return true;
            }
            catch (Exception exception)
            {
                return Fail(exception);
            }
        }

        #endregion
    }

    /// <summary>
    /// The configuration side of a connector, as the host's designer drives it: the wrapper's
    /// parameters, connection and browse calls, with errors kept for GetLastError.
    /// </summary>
    public abstract class ConfigBaseApi
    {
        ErrorMessage _lastError;
        HttpListener _listener;

        public Wrapper Wrapper { get; }

        protected ConfigBaseApi(Wrapper wrapper)
        {
            Wrapper = wrapper;
        }

        public ErrorMessage GetLastError() => _lastError ?? Wrapper.LastError ?? Wrapper.Config.LastError;

        public void ClearLastError()
        {
            _lastError = null;
            Wrapper.LastError = null;
            Wrapper.Config.LastError = null;
        }

        T Call<T>(Func<T> call, T failed)
        {
            ClearLastError();
            try
            {
                return call();
            }
            catch (Exception exception)
            {
                _lastError = ErrorMessage.From(exception);
                return failed;
            }
        }

        public bool SetParameter(string label, string value) => Call(() => Wrapper.SetParameter(label, value), false);
        public string GetParameter(string label) => Call(() => Wrapper.GetParameter(label), "");
        public bool Connect() => Call(() => Wrapper.Connect(), false);
        public bool Disconnect() => Call(() => { Wrapper.Disconnect(); return true; }, false);
        public bool IsValid() => Wrapper.IsValid();
        public bool IsLogged() => Wrapper.IsLogged();
        public bool IsInitialized() => Wrapper.IsInitialized();
        public bool IsAuthorized() => Call(() => Wrapper.IsAuthorized(), false);
        public List<string> GetLogins() => Call(() => Wrapper.GetLogins(), new List<string>());
        public User GetUser() => Call(() => Wrapper.GetUser(), null);
        public List<Database> GetDatabases() => Call(() => Wrapper.GetDatabases(), new List<Database>());
        public List<DataSource> GetDataSources() => Call(() => Wrapper.GetDataSources(), new List<DataSource>());
        public List<string> GetData(string id) => Call(() => Wrapper.GetData(id), new List<string>());
        public List<Node> GetNodes(string id) => Call(() => Wrapper.GetNodes(id), new List<Node>());
        public Node GetNode(string id) => Call(() => Wrapper.GetNode(id), null);
        public List<string> GetList(string id) => Call(() => Wrapper.GetList(id), new List<string>());
        public List<ObjectType> GetObjectTypes(string id) => Call(() => Wrapper.GetObjectTypes(id), new List<ObjectType>());
        public List<ObjectClass> GetObjectClasses(string id) => Call(() => Wrapper.GetObjectClasses(id), new List<ObjectClass>());
        public List<IndexField> GetIndexFields(string id) => Call(() => Wrapper.GetIndexFields(id), new List<IndexField>());
        public List<IndexField> SetIndexFields(string id, string label, string value) => Call(() => Wrapper.SetIndexFields(id, label, value), new List<IndexField>());

        /// <summary>
        /// Signs in through the wrapper's OAuth broker: opens the authorisation page in the
        /// browser, waits on the broker's callback address for the answer, exchanges the code and
        /// calls back with the outcome.
        /// </summary>
        public bool Authorize(Action<bool> callback)
        {
            ClearLastError();
            var oauth = Wrapper as OAuthWebWrapper;
            var broker = oauth?.GetType().GetProperty("OAuthBrokerDelegate", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)?.GetValue(oauth) as OAuthBrokerDelegateBase;
            if (broker == null)
            {
                _lastError = new ErrorMessage(ErrorLevel.Error, ErrorCode.NotSupported, "Not supported", "This connector does not sign in through OAuth");
                return false;
            }
            _listener = new HttpListener();
            _listener.Prefixes.Add(broker.Callback.EndsWith("/") ? broker.Callback : broker.Callback + "/");
            _listener.Start();
            var listener = _listener;
            new Thread(() =>
            {
                var ok = false;
                try
                {
                    var url = broker.GetAuthorizationUrl();
                    try
                    {
                        Process.Start(url);
                    }
                    catch (Exception exception)
                    {
                        // No browser here: the page is opened by hand.
                        Logger.TraceException(exception);
                        Logger.TraceLog(ErrorLevel.Info, ErrorCode.OK, "Sign in at " + url);
                    }
                    var context = listener.GetContext();
                    ok = broker.GetAuthorizationCode(context.Request.Url.ToString()) && broker.ExchangeAuthorizationCode();
                    var page = Encoding.UTF8.GetBytes(ok ? "Signed in. You can close this window." : "Sign-in failed.");
                    context.Response.OutputStream.Write(page, 0, page.Length);
                    context.Response.Close();
                    if (ok)
                    {
                        // The tokens are kept under the signed-in user's id (the logins GetLogins lists).
                        Wrapper.User = broker.GetUser();
                        broker.SaveTokens(null, Wrapper.User?.Id);
                    }
                }
                catch (Exception exception)
                {
                    Logger.TraceException(exception);
                }
                finally
                {
                    listener.Close();
                }
                callback?.Invoke(ok);
            }) { IsBackground = true }.Start();
            return true;
        }

        /// <summary>Stops waiting for a sign-in answer.</summary>
        public bool AbortAuthorization(string login)
        {
            var listener = _listener;
            _listener = null;
            if (listener != null && listener.IsListening)
                listener.Abort();
            return true;
        }
    }
}

namespace DrareNo.Api
{
    using DrareNo.Base;

    /// <summary>What the host's handles share: the loaded connector class and the last error of the handle itself.</summary>
    public abstract class Facade<T> where T : class
    {
        protected T _api;
        protected ErrorMessage _error;

        /// <summary>False, with the error kept, until a connector has been loaded.</summary>
        protected bool Loaded()
        {
            _error = null;
            if (_api != null)
                return true;
            _error = new ErrorMessage(ErrorLevel.Error, ErrorCode.NotConfigured, "No connector", "Load has not been called");
            return false;
        }

        protected bool Create(string target, string baseDirectory, string className)
        {
            _error = null;
            try
            {
                _api = Connectors.Create<T>(target, baseDirectory, className);
                return true;
            }
            catch (Exception exception)
            {
                _api = null;
                _error = ErrorMessage.From(exception);
                return false;
            }
        }
    }

    /// <summary>
    /// Finds a connector assembly: a path to an existing file, or a name looked up (ignoring case)
    /// in the base directory and beside this assembly as given, with ".dll", and as
    /// "DrareNo.&lt;name&gt;.dll"; then creates the class of the wanted kind from it by name.
    /// </summary>
    static class Connectors
    {
        public static string Find(string target, string baseDirectory)
        {
            if (String.IsNullOrEmpty(target))
                return null;
            if (File.Exists(target))
                return Path.GetFullPath(target);
            var name = Path.GetFileName(target);
            var names = new[] {name, name + ".dll", "DrareNo." + name + ".dll"};
            var dirs = new List<string>();
            if (!String.IsNullOrEmpty(baseDirectory))
                dirs.Add(baseDirectory);
            dirs.Add(Path.GetDirectoryName(typeof(Connectors).Assembly.Location));
            foreach (var dir in dirs.Where(Directory.Exists))
            {
                var files = Directory.GetFiles(dir, "*.dll");
                foreach (var n in names)
                {
                    var file = files.FirstOrDefault(f => String.Equals(Path.GetFileName(f), n, StringComparison.OrdinalIgnoreCase));
                    if (file != null)
                        return file;
                }
            }
            return null;
        }

        public static T Create<T>(string target, string baseDirectory, string className) where T : class
        {
            var file = Find(target, baseDirectory);
            if (file == null)
                throw new ICException(ErrorCode.UnavailableResource, "Connector not found", "No connector '" + target + "'");
            var assembly = Assembly.LoadFrom(file);
            var type = assembly.GetTypes().Where(t => t.IsClass && !t.IsAbstract && typeof(T).IsAssignableFrom(t))
                .OrderBy(t => t.Name == className ? 0 : 1).FirstOrDefault();
            if (type == null)
                throw new ICException(ErrorCode.InvalidConfiguration, "Not a connector", "No " + className + " in " + file);
            return (T) Activator.CreateInstance(type);
        }
    }

    /// <summary>
    /// The host's handle on a connector's output side: Load(target) creates the connector's
    /// OutputApi, every other call goes to it. Parameters set before Load are handed on at Load.
    /// Errors are kept for GetLastError.
    /// </summary>
    public class Output : Facade<OutputBaseApi>
    {
        readonly List<KeyValuePair<string, string>> _parameters = new List<KeyValuePair<string, string>>();

        public bool Load(string target)
        {
            var baseDirectory = _parameters.LastOrDefault(p => p.Key.Equals("baseDirectory", StringComparison.OrdinalIgnoreCase)).Value;
            if (!Create(target, baseDirectory, "OutputApi"))
                return false;
            foreach (var parameter in _parameters)
                _api.SetParameter(parameter.Key, parameter.Value);
            _api.ClearLastError();
            return true;
        }

        public ErrorMessage GetLastError() => _error ?? _api?.GetLastError();

        public bool Initialize(string config, string logfile, string trcfile) => Loaded() && _api.Initialize(config, logfile, trcfile);
        public bool Setup() => Loaded() && _api.Setup();
        public bool Execute(string input) => Loaded() && _api.Execute(input);
        public bool Register() => Loaded() && _api.Register();
        public bool IsRegistered() => Loaded() && _api.IsRegistered();
        public bool SetField(string label, string value) => Loaded() && _api.SetField(label, value);
        public bool AddField(string type, string name = null) => Loaded() && _api.AddField(type, name);
        public bool AddObject(string type, string name, IEnumerable<string> files) => Loaded() && _api.AddObject(type, name, files);
        public bool AddSignal(string type, string name) => Loaded() && _api.AddSignal(type, name);
        public string GetParameter(string label) => Loaded() ? _api.GetParameter(label) : "";

        public bool SetParameter(string label, string value)
        {
            if (_api == null)
            {
                _parameters.Add(new KeyValuePair<string, string>(label, value));
                return true;
            }
            _error = null;
            return _api.SetParameter(label, value);
        }
    }

    /// <summary>The host's handle on a connector's configuration side (its ConfigApi).</summary>
    public class Config : Facade<ConfigBaseApi>
    {
        public bool Load(string target) => Create(target, null, "ConfigApi");

        /// <summary>The last error; with none, an error of code OK.</summary>
        public ErrorMessage GetLastError() => _error ?? _api?.GetLastError() ?? new ErrorMessage();

        public void ClearLastError()
        {
            _error = null;
            _api?.ClearLastError();
        }

        public bool SetParameter(string label, string value) => Loaded() && _api.SetParameter(label, value);
        public string GetParameter(string label) => Loaded() ? _api.GetParameter(label) : "";
        public bool Connect() => Loaded() && _api.Connect();
        public bool Disconnect() => Loaded() && _api.Disconnect();
        public bool IsValid() => Loaded() && _api.IsValid();
        public bool IsLogged() => Loaded() && _api.IsLogged();
        public bool IsInitialized() => Loaded() && _api.IsInitialized();
        public bool IsAuthorized() => Loaded() && _api.IsAuthorized();
        public bool Authorize(Action<bool> callback) => Loaded() && _api.Authorize(callback);
        public bool AbortAuthorization(string login) => Loaded() && _api.AbortAuthorization(login);
        public List<string> GetLogins() => Loaded() ? _api.GetLogins() : new List<string>();
        public User GetUser() => Loaded() ? _api.GetUser() : null;
        public List<Database> GetDatabases() => Loaded() ? _api.GetDatabases() : new List<Database>();
        public List<DataSource> GetDataSources() => Loaded() ? _api.GetDataSources() : new List<DataSource>();
        public List<string> GetData(string id) => Loaded() ? _api.GetData(id) : new List<string>();
        public List<Node> GetNodes(string id) => Loaded() ? _api.GetNodes(id) : new List<Node>();
        public Node GetNode(string id) => Loaded() ? _api.GetNode(id) : null;
        public List<string> GetList(string id) => Loaded() ? _api.GetList(id) : new List<string>();
        public List<ObjectType> GetObjectTypes(string id) => Loaded() ? _api.GetObjectTypes(id) : new List<ObjectType>();
        public List<ObjectClass> GetObjectClasses(string id) => Loaded() ? _api.GetObjectClasses(id) : new List<ObjectClass>();
        public List<IndexField> GetIndexFields(string id) => Loaded() ? _api.GetIndexFields(id) : new List<IndexField>();
        public List<IndexField> SetIndexFields(string id, string label, string value) => Loaded() ? _api.SetIndexFields(id, label, value) : new List<IndexField>();
    }
}
