/*
 * Holds the settings of a connector that reaches a back end through a DrareNo Config object, which
 * is built and loaded lazily from Target and dropped again on Disconnect. Bound properties raise
 * change notifications, and several setters also push their value into Config through
 * SetConfigParameter, which passes on only the labels the target accepts. Connect copies the
 * connection fields into Config and then either runs the OAuth authorization flow or connects
 * directly; the list methods then fill observable collections sorted by name while keeping the
 * current selection. Read and Write keep the settings in project XML, and WriteConfig builds the
 * separate config XML with folder rules and field mappings. As a data source provider it registers
 * "drareno:<list>" keys and answers value and dependency queries, connecting and disconnecting
 * around each call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;

using StringExpression = IPSxCore.Expression.StringExpression;
using WPFLocalizeExtension.Engine;
using Registry = Microsoft.Win32.Registry;
using GalaSoft.MvvmLight.Command;
using Microsoft.Win32;

namespace DraneTia {
  using IPSxCore;
  using IPSxCore.Expression;
  using CyvaTixApi;
  using DrareNo;
  using DrareNo.Api;

  public partial class ConnectorDrareNoSettings : Settings, IDataSourceProvider {
    /// <summary>
    /// Set only by SetOption("filter"). Because int.TryParse writes its out argument even when it
    /// fails, an unparsable value leaves this at 0.
    /// </summary>
    int _filter;

    /// <summary>
    /// Holds the embedded config XML. Read fills it from a ConfigData element, and Write
    /// regenerates it with WriteConfig() when IpsxMode is on and no ConfigFile is set.
    /// </summary>
    public string ConfigData;
    public bool EliminateCounter;
    public bool EliminateCounterForSingleDocument;
    public bool OverwriteExistingFiles;
    /// <summary>
    /// Chooses the wizard in Edit: true opens an input wizard, false an output destination wizard.
    /// It is kept as the "input" attribute.
    /// </summary>
    public bool Input;
    public bool ImageMode;
    /// <summary>
    /// Set through SetOption("ipsxmode"). It decides whether Write embeds the generated config as
    /// CDATA when no external ConfigFile is used.
    /// </summary>
    public bool IpsxMode;
    public string FormatId;

    public int Filter => _filter;

    public StringExpression Filename { get; private set; }
    public string Output { get; private set; } = "";
    public string OutputType { get; private set; } = "";
    /// <summary>
    /// Assigned once in the constructor from the registry. It is passed on as the "baseDirectory"
    /// parameter, to Config and to the Output used by IsRegistered, only when that directory
    /// exists.
    /// </summary>
    public string BaseDirectory { get; }

    /// <summary>
    /// Parsed from the registry value "External". bool.TryParse yields false when the value is
    /// missing or is not a boolean.
    /// </summary>
    bool _external;

    public bool External => _external;

    string _configFile;

    /// <summary>
    /// The plug-in file name, for example "drareno.box.dll". Most comparisons against it ignore
    /// case, and many members do nothing or return null while it is empty.
    /// </summary>
    public string Target { get; set; } = string.Empty;
    public string Delimiter { get; set; } = "_";

    Config _config;

    /// <summary>
    /// Builds the Config on first use and caches it. It yields null while Target is empty or when
    /// Load(Target) fails on that first build; after Config is set to null, the next get builds and
    /// loads a new one.
    /// </summary>
    public Config Config {
      get {
        if (_config != null)
          return _config;

        if (string.IsNullOrEmpty(Target))
          return null;

        // The field is assigned before SetConfigParameter runs, so the Config check inside
        // SetConfigParameter sees this instance and does not call back into the getter's build
        // path.
        _config = new Config();
        
        // The base directory has to be set before Load, and only when it exists on disk.
        if (!string.IsNullOrEmpty(BaseDirectory) && Directory.Exists(BaseDirectory))
          SetConfigParameter("baseDirectory", BaseDirectory);

        return !_config.Load(Target) ? null : _config;
      }
      // Disconnect and Abort assign null here, which makes the next read of Config create and load
      // a fresh instance.
      set => _config = value;
    }

    string _name;

    public string Name {
      get => _name;
      set {
        _name = value;
        OnPropertyChanged("Name", false);
      }
    }

    /// <summary>
    /// The display label comes from TargetToName, which needs a Target with at least one dot.
    /// </summary>
    public override string RUIName => TargetToName();

    /// <summary>
    /// Maps the second dot-separated part of Target to a display label. Example: "drareno.box.dll"
    /// gives "Box". An unlisted part is shown as is. Any external config file adds " (Legacy)".
    /// </summary>
    string TargetToName() {
      // Target must contain a '.', otherwise index [1] throws. An empty Target throws here as
      // well.
      var label = Target.Split('.')[1];
      if (label.Equals("actanova", StringComparison.InvariantCultureIgnoreCase))
        label = "Acta Nova";
      else if (label.Equals("box", StringComparison.InvariantCultureIgnoreCase))
        label = "Box";
      else if (label.Equals("contentserver", StringComparison.InvariantCultureIgnoreCase))
        label = "OpenText Content Server";
      else if (label.Equals("dropbox", StringComparison.InvariantCultureIgnoreCase))
        label = "Dropbox";
      else if (label.Equals("easydocuments", StringComparison.InvariantCultureIgnoreCase))
        label = "EasyDocuments";
      else if (label.Equals("evernote", StringComparison.InvariantCultureIgnoreCase))
        label = "Evernote";
      else if (label.Equals("filenet", StringComparison.InvariantCultureIgnoreCase))
        label = "FileNet";
      else if (label.Equals("ftp", StringComparison.InvariantCultureIgnoreCase))
        label = "FTP";
      else if (label.Equals("googledocs", StringComparison.InvariantCultureIgnoreCase))
        label = "Google Drive";
      else if (label.Equals("torrovan", StringComparison.InvariantCultureIgnoreCase))
        label = "TorroVan";
      else if (label.Equals("TorroVan10", StringComparison.InvariantCultureIgnoreCase))
        label = "TorroVan 10";
      else if (label.Equals("lanvalio", StringComparison.InvariantCultureIgnoreCase))
        label = "LanvaLio";
      else if (label.Equals("IRISxTract", StringComparison.InvariantCultureIgnoreCase))
        label = "BRAROZOXtract";
      else if (label.Equals("laserfiche", StringComparison.InvariantCultureIgnoreCase))
        label = "Laserfiche";
      else if (label.Equals("MFiles", StringComparison.InvariantCultureIgnoreCase))
        label = "M-Files";
      else if (label.Equals("odbc", StringComparison.InvariantCultureIgnoreCase))
        label = "ODBC";
      else if (label.Equals("quickbooks", StringComparison.InvariantCultureIgnoreCase))
        label = "QuickBooks";
      else if (label.Equals("sap", StringComparison.InvariantCultureIgnoreCase))
        label = "SAP";
      else if (label.Equals("sharepoint", StringComparison.InvariantCultureIgnoreCase))
        label = "SharePoint";
      else if (label.Equals("sharepoint365", StringComparison.InvariantCultureIgnoreCase))
        label = "SharePoint Online";
      else if (label.Equals("SkyDrive", StringComparison.InvariantCultureIgnoreCase))
        label = "OneDrive";
      else if (label.Equals("therefore", StringComparison.InvariantCultureIgnoreCase))
        label = "Therefore";
      else if (label.Equals("toolbox", StringComparison.InvariantCultureIgnoreCase))
        label = "Toolbox";
      else if (label.Equals("worksite", StringComparison.InvariantCultureIgnoreCase))
        label = "iManage Work";

      if (!string.IsNullOrEmpty(ConfigFile)) {
        label += " (Legacy)";
      }

      return label;
    }

    string _tenant;

    /// <summary>
    /// The value is stored trimmed, and null stays null. Summary is notified so that bound summary
    /// text refreshes.
    /// </summary>
    public string Tenant {
      get => _tenant;
      set {
        _tenant = value?.Trim();
        OnPropertyChanged("Tenant");
        OnPropertyChanged("Summary");
      }
    }

    /// <summary>
    /// The default protocol string is also restored by SetOption("reset"). For FTP targets the same
    /// property holds "0", "1" or "2", which GetTargetName reads.
    /// </summary>
    string _protocol = "ncacn_ip_tcp";

    public string Protocol {
      get => _protocol;
      set {
        _protocol = value?.Trim();
        OnPropertyChanged("Protocol");
        OnPropertyChanged("Summary");
      }
    }

    string _server;

    public string Server {
      get => _server;
      set {
        // For SharePoint, changing the server (trimmed, compared ignoring case) clears the chosen
        // Database, so a database picked on the old server is not kept. A null value never clears
        // it.
        if (TargetsEx.Is(Target, Targets.SharePoint) && value != null && !value.Trim().Equals(_server, StringComparison.InvariantCultureIgnoreCase))
          Database = null;

        // For LanvaLio, at most one trailing '/' and then one trailing '\' are removed. For
        // example, "x\/" becomes "x\" and then "x", while "x/\" only loses the backslash and stays
        // "x/".
        if (TargetsEx.Is(Target, Targets.LanvaLio) && value != null) {
          value = value.Trim();
          if (value.EndsWith("/"))
            value = value.Remove(value.Length-1);

          if (value.EndsWith("\\"))
            value = value.Remove(value.Length-1);
        }

        // Every target gets a trimmed value, and null is kept as null.
        _server = value?.Trim();

        OnPropertyChanged("Server");
        OnPropertyChanged("Summary");
      }
    }

    /// <summary>
    /// The default port is also restored by SetOption("reset"). Read overwrites it only for M-Files
    /// and FTP targets.
    /// </summary>
    int _port = 2266;

    public int Port {
      get => _port;
      set {
        _port = value;
        OnPropertyChanged("Port");
        OnPropertyChanged("Summary");
      }
    }

    int _auth = 0;

    public int Auth {
      get => _auth;
      set {
        _auth = value;
        OnPropertyChanged("Auth");
        OnPropertyChanged("Summary");
      }
    }

    /// <summary>
    /// Joins the non-empty parts and adds the separator only when neither side already has it,
    /// including before the first part. Example: Combine("/", "srv", "db", "/f") gives "/srv", then
    /// "/srv/db", then "/srv/db/f". An empty result means every part was empty.
    /// </summary>
    static string Combine(string separator, params string[] parameters) {
      var path = "";

      foreach (var parameter in parameters) {
        if (string.IsNullOrEmpty(parameter))
          continue;
        if (!path.EndsWith(separator) && !parameter.StartsWith(separator))
          path += separator;
        path += parameter;
      }
      return path;
    }

    /// <summary>
    /// With a relative path expression the result is the folder plus "/&lt;expr&gt;". For example,
    /// Folder "A" with expression X gives "A/&lt;X&gt;", and an empty Folder gives "//&lt;X&gt;".
    /// Otherwise the result is Folder, or "/" when Folder is empty.
    /// </summary>
    public string DisplayPath {
      get {
        if (!string.IsNullOrEmpty(RelativePath?.Expression)) {
          return (string.IsNullOrEmpty(Folder) ? "/" : Folder) + "/<" + RelativePath.Expression + ">";
        }

        if (!string.IsNullOrEmpty(Folder)) {
          return Folder;
        }

        return "/";
      }
    }

    string _username;

    /// <summary>
    /// The setter also forwards the value to Config as "username", which can trigger the lazy
    /// Config load once Target is set.
    /// </summary>
    public string Username {
      get => _username;
      set {
        _username = value;
        SetConfigParameter("username", value);
        OnPropertyChanged("Username");
      }
    }

    string _password;

    public string Password {
      get => _password;
      set {
        _password = value;
        SetConfigParameter("password", value);
        OnPropertyChanged("Password");
      }
    }

    string _user;

    /// <summary>
    /// Holds display text of the form "name (id)" set after authorization. It is also forwarded to
    /// Config as "user".
    /// </summary>
    public string User {
      get => _user;
      set {
        _user = value;
        SetConfigParameter("user", value);
        OnPropertyChanged("User");
      }
    }

    string _language;

    public string Language {
      get => _language;
      set {
        _language = value;
        OnPropertyChanged("Language");
      }
    }

    public ObservableCollection<string> Languages { get; set; }

    string _login;

    /// <summary>
    /// The OAuth account id. Connect passes it as "oauthUser", HasToken looks it up among the
    /// stored logins, and FillLogins re-selects it with the casing the list uses.
    /// </summary>
    public string Login {
      get => _login;
      set {
        _login = value;
        OnPropertyChanged("Login");
        OnPropertyChanged("Summary");
      }
    }

    string _host;

    public string Host {
      get => _host; 
      set {
        _host = value;
        OnPropertyChanged("Host");
      }
    }

    ExpressionBase _siteExpr;
    public ExpressionBase SiteExpr {
      // Created on first read as an empty string expression, so callers never see null.
      get => _siteExpr ?? (_siteExpr = new StringExpression { Expression = string.Empty });
      set {
        _siteExpr = value;
        OnPropertyChanged("SiteExpr");
      }
    }

    string _site;

    public string Site {
      get => _site;
      set {
        _site = value;
        OnPropertyChanged("Site");
      }
    }

    Database _database;

    /// <summary>
    /// Holds the local Database type (id and name). FillDatabases converts the DrareNo.Database
    /// items into this type.
    /// </summary>
    public Database Database {
      get => _database;
      set {
        _database = value;
        OnPropertyChanged("Database");
        OnPropertyChanged("Summary");
      }
    }

    bool _authorized = false;

    /// <summary>
    /// Authorized, Unauthorized and AuthorizationPending are set together by
    /// OnAuthorizationCompleted and Abort, so that bindings can show one state at a time.
    /// </summary>
    public bool Authorized {
      get => _authorized;
      set {
        _authorized = value;
        OnPropertyChanged("Authorized");
      }
    }

    bool _unauthorized = false;

    public bool Unauthorized {
      get => _unauthorized;
      set {
        _unauthorized = value;
        OnPropertyChanged("Unauthorized");
      }
    }

    bool _authorizationPending = false;

    public bool AuthorizationPending {
      get => _authorizationPending;
      set {
        _authorizationPending = value;
        OnPropertyChanged("AuthorizationPending");
      }
    }

    string _folder;

    public string Folder {
      get => _folder;
      set {
        // An unchanged non-null value returns without notifying. Assigning null when the field is
        // already null still raises the three notifications.
        if (_folder != null && _folder == value) {
          return;
        }

        _folder = value;
        OnPropertyChanged("Folder");
        OnPropertyChanged("Summary");
        OnPropertyChanged("DisplayPath");
      }
    }

    string _folderId;
    public string FolderId {
      get => _folderId;
      set {
        _folderId = value;
        OnPropertyChanged("FolderId");
        OnPropertyChanged("Summary");
        OnPropertyChanged("DisplayPath");        
      }
    }

    ExpressionBase _relativePath;

    public ExpressionBase RelativePath {
      // Created on first read as an empty expression. DisplayPath, Write and WriteConfig treat an
      // empty Expression as having no relative path.
      get => _relativePath ?? (_relativePath = new StringExpression { Expression = string.Empty });
      set {
        _relativePath = value;
        OnPropertyChanged("RelativePath");
        OnPropertyChanged("Summary");
        OnPropertyChanged("DisplayPath");
      }
    }

    /// <summary>
    /// The default is 2. It is written unchanged as the "overwrite" attribute of the document rule
    /// in WriteConfig and in the project XML.
    /// </summary>
    int _overwrite = 2;

    public int Overwrite {
      get => _overwrite;
      set {
        _overwrite = value;
        OnPropertyChanged("Overwrite");
      }
    }

    ObjectType _objectType;

    public ObjectType ObjectType {
      get => _objectType;
      set {
        _objectType = value;
        OnPropertyChanged("ObjectType");
        OnPropertyChanged("Summary");
      }
    }

    /// <summary>
    /// When false, FillIndexFields leaves IndexFields untouched and only builds field mappings.
    /// </summary>
    public bool UpdateUI = true;

    /// <summary>
    /// Does nothing when no Config can be built or Target is empty. Otherwise only labels that
    /// TargetsEx.Accept allows for the target reach Config. A null value is passed through, as
    /// Connect does for "oauthUser".
    /// </summary>
    internal void SetConfigParameter(string label, string value = null) {
      if (Config == null || string.IsNullOrEmpty(Target))
        return;

      if (TargetsEx.Accept(Target, label))        
        Config.SetParameter(label, value);
    }

    /// <summary>
    /// Connect, OnAuthorizationCompleted and SetOption("reset") are the only places that change
    /// these flags.
    /// </summary>
    public bool Validated { get; private set; }
    public bool Logged { get; private set; }
    public bool Initialized { get; private set; }
    public bool Connected { get; private set; }
    public string ObjectTypePath { get; set; }
    public ObservableCollection<ObjectType> ObjectTypes { get; set; }

    ObjectClass _objectClass;

    public ObjectClass ObjectClass {
      get => _objectClass;
      set {
        _objectClass = value;
        OnPropertyChanged("ObjectClass");
        OnPropertyChanged("Summary");
      }
    }

    public string ObjectClassPath { get; set; }
    /// <summary>
    /// Built from the trimmed Server, then the database name, then the folder, joined by Combine,
    /// with the object type in parentheses. Example: Server "" with database "db", folder "f" and
    /// type "T" gives "/db/f(T)".
    /// </summary>
    public string Summary {
      get {
        string summary = string.IsNullOrEmpty(Server) ? "" : Server.Trim();

        if (_database != null) {
          summary = Combine("/", summary, _database.Name);
        }

        summary = Combine("/", summary, _folder);

        if (ObjectType != null) {
          summary += "(" + ObjectType.Name + ")";
        }

        return summary;
      }
    }

    public string  DocumentType { get; set; }

    string _token;

    public string Token {
      // A new GUID string is created on first read. SetOption("reset") sets the value to null, so
      // the next read produces a different token. The token names the file that HasToken, Read and
      // Cleanup look for.
      get => _token ?? (_token = Guid.NewGuid().ToString());
      set {
        _token = value;
        OnPropertyChanged("Token");
      }
    }

    bool _saveToken = true;

    public bool SaveToken {
      get => _saveToken;
      set {
        _saveToken = value;
        OnPropertyChanged("SaveToken");
      }
    }

    /// <summary>
    /// True when Login is among the logins Config reports. Otherwise it checks for a file named
    /// Token in the data "temp" folder for wizard-based projects, or in the project folder for
    /// other projects. With no current project it is false.
    /// </summary>
    public bool HasToken {
      get {
        var projet = Project.Current;
        if (projet == null)
          return false;

        if (!string.IsNullOrEmpty(Login) && Config.GetLogins().Contains(Login))
          return true;

        var path = projet.WizardBased ? Path.Combine(SystemVariables.GetDataDir(), "temp") : projet.GetProjectPath();
        if (!Directory.Exists(path))
          return false;

        path = Path.Combine(path, Token);
        return File.Exists(path);
      }
    }

    public ObservableCollection<string> Logins { get; set; }
    public ObservableCollection<Database> Databases { get; set; }
    public ObservableCollection<ObjectClass> ObjectClasses { get; set; }
    public ObservableCollection<IndexField> IndexFields { get; set; }
    public ObservableCollection<FieldMapping> FieldsMapping { get; set; }

    /// <summary>
    /// Strips a leading "DrareNo." (8 characters) and a trailing ".dll", ignoring case. Example:
    /// "DrareNo.MFiles.dll" gives "M-Files". "drareno.ftp.dll" with Protocol "2" gives "SFTP"; any
    /// protocol other than "0", "1" or "2" leaves "ftp".
    /// </summary>
    public string GetTargetName(string target) {
      if (target.StartsWith("DrareNo.", StringComparison.InvariantCultureIgnoreCase))
        target = target.Substring(8);

      if (target.EndsWith(".dll", StringComparison.InvariantCultureIgnoreCase))
        target = target.Substring(0, target.Length-4);

      if ("mfiles".Equals(target, StringComparison.InvariantCultureIgnoreCase))
        target = "M-Files";

      if ("ftp".Equals(target, StringComparison.InvariantCultureIgnoreCase)) {
        switch (Protocol) {
          case "0":
            target = "FTP";
            break;
          case "1":
            target = "FTPS";
            break;
          case "2":
            target = "SFTP";
            break;
        }
      }

      return target;
    }

    /// <summary>
    /// With no ConfigFile this is just Target. Otherwise it returns the "target" attribute of the
    /// first element named "config" in the file. That attribute can be null when the element has no
    /// target. On a read error it returns Target.
    /// </summary>
    public string GetTarget(string path = null) {
      if (string.IsNullOrEmpty(_configFile))
        return Target;

      var xmlTarget = Target;

      if (path == null)
        path = GetConfigFile();

      if (string.IsNullOrEmpty(path))
        return xmlTarget; 

      try {
        var settings = new XmlReaderSettings {
          ConformanceLevel = ConformanceLevel.Fragment,
          IgnoreWhitespace = true,
          IgnoreComments = true
        };

        var reader = XmlReader.Create(path, settings);

        while (reader.Read()) {
          if (reader.NodeType == XmlNodeType.Element && string.Compare(reader.Name, "config", StringComparison.OrdinalIgnoreCase) == 0) {
            xmlTarget = reader.GetAttribute("target");
            break;
          }
        }

        reader.Close();
      }
      catch {
      }

      return xmlTarget;
    }

    /// <summary>
    /// A null value is ignored, but the change notification is still raised.
    /// </summary>
    public string ConfigFile {
      get => _configFile;

      set {
        if (value != null) {
          _configFile = value;
        }

        OnPropertyChanged("ConfigFile");
      }
    }

    /// <summary>
    /// A rooted path is returned unchanged. A relative path is combined with the current project
    /// folder, or left relative when there is no project. Callers use it only while ConfigFile is
    /// non-empty.
    /// </summary>
    public string GetConfigFile() {
      var path = ConfigFile;
      if (System.IO.Path.IsPathRooted(path))
        return path;

      var project = Project.Current;
      if (project != null)
        path = System.IO.Path.Combine(project.GetProjectPath(), path);

      return path;
    }

    string _logFile;

    /// <summary>
    /// A null value is ignored, so once set the log file can only be replaced, not cleared.
    /// </summary>
    public string LogFile {
      get => _logFile;
      set {
        if (value != null) {
          _logFile = value;
        }
      }
    }

    bool _promptForSettings;

    public bool PromptForSettings {
      get => _promptForSettings;
      set {
        _promptForSettings = value;
        OnPropertyChanged("PromptForSettings");
      }
    }

    /// <summary>
    /// Used by Clone, which then fills the new instance through Copy.
    /// </summary>
    internal ConnectorDrareNoSettings() : this(ConnectorDrareNoFactory.Instance) { }

    /// <summary>
    /// These shared writer settings give indented output for both WriteInput and WriteConfig.
    /// </summary>
    readonly XmlWriterSettings _settings = new XmlWriterSettings { Indent = true };

    /// <summary>
    /// Lists, per lower-case target file name, the parameter names that belong to the target. The
    /// default Dictionary comparer is case-sensitive, so lookups must use the lower-case key.
    /// </summary>
    public static readonly Dictionary<string, string[]> ConfigParameters = new Dictionary<string, string[]> {
      {"drareno.box.dll",             new [] { "baseDirectory", "oauthPath", "oauthUser", "oauthAppKey", "oauthAppSecret" }},
      {"drareno.dropbox.dll",         new [] { "baseDirectory", "oauthPath", "oauthUser", "oauthAppKey", "oauthAppSecret" }},
      {"drareno.evernote.dll",        new [] { "baseDirectory", "oauthPath", "oauthUser", "oauthAppKey", "oauthAppSecret" }},
      {"drareno.googledocs.dll",      new [] { "baseDirectory", "oauthPath", "oauthUser", "oauthAppKey", "oauthAppSecret" }},
      {"drareno.skydrive.dll",        new [] { "baseDirectory", "oauthPath", "oauthUser", "oauthAppKey", "oauthAppSecret" }},
      {"drareno.sharepoint365.dll",   new [] { "baseDirectory", "site", "database", "oauthPath", "oauthUser", "oauthAppKey", "oauthAppSecret" }},
      {"drareno.lanvalio.dll",       new [] { "baseDirectory", "server", "database", "language", "oauthPath", "oauthUser", "oauthAppKey", "oauthAppSecret" }},
      {"drareno.easydocuments.dll",   new [] { "baseDirectory", "server", "database", "language", "username", "password" }},
      {"drareno.torrovan.dll",        new [] { "baseDirectory", "server", "database", "language", "username", "password" }},
      {"drareno.torrovan10.dll",      new [] { "baseDirectory", "server", "database", "language", "username", "password" }},
      {"drareno.cmis.dll",            new [] { "baseDirectory", "server", "database", "username", "password", "encoding" }},
      {"drareno.filenet.dll",         new [] { "baseDirectory", "server", "database", "username", "password", "transactional" }},
      {"drareno.odbc.dll",            new [] { "baseDirectory", "server", "database", "username", "password" }},
      {"drareno.sharepoint.dll",      new [] { "baseDirectory", "server", "database", "username", "password" }},
      {"drareno.worksite.dll",        new [] { "baseDirectory", "server", "database", "username", "password" }},
      {"drareno.irisdocumentserver.dll",           new [] { "baseDirectory", "server", "database", "username", "password" }},
      {"drareno.actanova.dll",        new [] { "baseDirectory", "server", "username", "password", "authmode", "timeout" }},
      {"drareno.mfiles.dll",          new [] { "baseDirectory", "server", "database", "username", "password", "port", "protocol", "authmode" }},
      {"drareno.ftp.dll",             new [] { "baseDirectory", "server", "username", "password", "port", "protocol", "authmode", "hostkeyfingerprint", "disablestricthostkeyverification", "keypath", "certpath" }},
      {"drareno.email.dll",           new [] { "baseDirectory", "server", "username", "password", "port", "protocol" }},
      {"drareno.contentserver.dll",   new [] { "baseDirectory", "server", "username", "password" }},
      {"drareno.sap.dll",             new [] { "baseDirectory", "server", "username", "password" }},
      {"drareno.toolbox.dll",         new [] { "baseDirectory", "server", "username", "password" }},
      {"drareno.cosmos.dll",          new [] { "baseDirectory", "server", "username", "password" }},
      {"drareno.therefore.dll",       new [] { "baseDirectory", "server", "tenant", "username", "password" }},
      {"drareno.irisxtract.dll",      new [] { "baseDirectory", "server" }}
    };

    /// <summary>
    /// When false, FillIndexFields builds no field mappings. Edit turns it off before cloning for
    /// the wizard, and Copy carries it across.
    /// </summary>
    public bool CreateFieldMapping { get; set; } = true;
    /// <summary>
    /// Starts as "Folder" and is replaced by FillObjectTypes with the id of the last type whose
    /// Model is "Folder". WriteConfig uses it as the type of each intermediate folder rule.
    /// </summary>
    string _folderObjectTypeId = "Folder";
    bool _caching = true;
    /// <summary>
    /// GetValues keeps at most this many lists. Adding the 100th entry evicts the oldest one.
    /// </summary>
    int _cacheSize = 99;
    readonly List<KeyValuePair<string, List<string>>> _cache = new List<KeyValuePair<string, List<string>>>();

    /// <summary>
    /// The setters run while Target is still empty, so their SetConfigParameter calls do nothing
    /// and no Config is loaded yet. Registry errors are ignored, which leaves BaseDirectory null
    /// and External false.
    /// </summary>
    internal ConnectorDrareNoSettings(PluginFactory factory) : base(factory) {
      Username = "";
      Password = "";
      Folder = "";
      FolderId = "";
      Token = Guid.NewGuid().ToString();
      SaveToken = true;
      DocumentType = "";
      IndexFields = new ObservableCollection<IndexField>();

      _language = "EN";
      Languages = new ObservableCollection<string> { "EN", "FR", "NL", "DE", "FI" };

      Login = null;
      Logins = new ObservableCollection<string>();
      Database = null;
      Databases = new ObservableCollection<Database>();
      ObjectType = null;
      ObjectTypePath = null;
      ObjectTypes = new ObservableCollection<ObjectType>();
      ObjectClass = null;
      ObjectClassPath = null;
      ObjectClasses = new ObservableCollection<ObjectClass>();
      FieldsMapping = new ObservableCollection<FieldMapping>();

      try {
        // The key path includes the running application's name, so each application reads its own
        // DrareNo entry.
        var ips10x = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\BRAROZO\" + SystemVariables.ApplicationName + @"\DrareNo");
        if (ips10x != null) {
          BaseDirectory = (string)ips10x.GetValue("Path");
          bool.TryParse((string)ips10x.GetValue("External"), out _external);
          ips10x.Close();
        }
      }
      catch (Exception) {
      }

      // The instance is marked valid once the defaults are set, whether or not the registry read
      // succeeded.
      IsValid = true;
    }

    /// <summary>
    /// Removes spaces and turns + - * / ( ) into underscores. Example: "Due Date (A/B)" becomes
    /// "DueDate(A/B)", then "DueDate(A_B)", "DueDate_A_B)" and finally "DueDate_A_B_".
    /// FillIndexFields uses the result as the mapping source.
    /// </summary>
    public string Normalize(string name) {
      name = name.Replace(" ", "");
      name = name.Replace("+", "_");
      name = name.Replace("-", "_");
      name = name.Replace("*", "_");
      name = name.Replace("/", "_");
      name = name.Replace("(", "_");
      name = name.Replace(")", "_");

      return name;
    }

    /// <summary>
    /// Decodes the whole byte array as ASCII, which is the inverse of the Encoding.ASCII.GetBytes
    /// calls in GetMagicKey.
    /// </summary>
    static string GetKey(byte[] s) {
      return Encoding.ASCII.GetString(s, 0, s.Length);
    }

    /// <summary>
    /// Returns the key string for the given target, or for Target when none is passed, and null for
    /// any target not listed. Some targets share a value: SharePoint and SharePoint365, TorroVan
    /// and LanvaLio, FileNet and ActaNova.
    /// </summary>
    public string GetMagicKey(string target = null) {
      if (target == null)
        target = Target;

      string key = null;
      if (TargetsEx.Is(target, Targets.Box)) {
        key = GetKey(Encoding.ASCII.GetBytes("<box-app-key>"));
      }
      else if (TargetsEx.Is(target, Targets.Dropbox)) {
        key = GetKey(Encoding.ASCII.GetBytes("<dropbox-app-key>"));        
      }
      else if (TargetsEx.Is(target, Targets.Evernote)) {
        key = GetKey(Encoding.ASCII.GetBytes("<evernote-app-key>"));        
      }
      else if (TargetsEx.Is(target, Targets.GoogleDrive)) {
        key = GetKey(Encoding.ASCII.GetBytes("<googledrive-app-key>"));        
      }
      else if (TargetsEx.Is(target, Targets.OneDrive)) {
        key = GetKey(Encoding.ASCII.GetBytes("<onedrive-app-key>"));
      }
      else if (TargetsEx.Is(target, Targets.Cmis)) {
        key = GetKey(Encoding.ASCII.GetBytes("<cmis-app-key>"));
      }
      else if (TargetsEx.Is(target, Targets.FileNet)) {
        key = GetKey(Encoding.ASCII.GetBytes("<filenet-app-key>"));        
      }
      else if (TargetsEx.Is(target, Targets.SharePoint)) {
        key = GetKey(Encoding.ASCII.GetBytes("<sharepoint-app-key>"));        
      }
      else if (TargetsEx.Is(target, Targets.SharePoint365)) {
        key = GetKey(Encoding.ASCII.GetBytes("<sharepoint-app-key>"));
      }
      else if (TargetsEx.Is(target, Targets.Therefore)) {
        key = GetKey(Encoding.ASCII.GetBytes("<therefore-app-key>"));        
      }
      else if (TargetsEx.Is(target, Targets.TorroVan)) {
        key = GetKey(Encoding.ASCII.GetBytes("<next-app-key>"));        
      }
      else if (TargetsEx.Is(target, Targets.TorroVan10)) {
        key = GetKey(Encoding.ASCII.GetBytes("<next10-app-key>"));        
      }
      else if (TargetsEx.Is(target, Targets.LanvaLio)) {
        key = GetKey(Encoding.ASCII.GetBytes("<next-app-key>"));        
      }
      else if (TargetsEx.Is(target, Targets.BrarozoXtract)) {
        key = GetKey(Encoding.ASCII.GetBytes("<xtract-app-key>"));        
      }
      else if (TargetsEx.Is(target, Targets.BrarozoDocumentServer)) {
        key = GetKey(Encoding.ASCII.GetBytes("<documentserver-app-key>"));        
      }
      else if (TargetsEx.Is(target, Targets.Toolbox)) {
        key = GetKey(Encoding.ASCII.GetBytes("<toolbox-app-key>"));
      }
      else if (TargetsEx.Is(target, Targets.ActaNova)) {
        key = GetKey(Encoding.ASCII.GetBytes("<filenet-app-key>"));
      }
      else if (TargetsEx.Is(target, Targets.ContentServer)) {
        key = GetKey(Encoding.ASCII.GetBytes("<contentserver-app-key>"));        
      }
      else if (TargetsEx.Is(target, Targets.EasyDocuments)) {
        key = GetKey(Encoding.ASCII.GetBytes("<easydocuments-app-key>"));        
      }
      else if (TargetsEx.Is(target, Targets.Ftp)) {
        key = GetKey(Encoding.ASCII.GetBytes("<ftp-app-key>"));        
      }
      else if (TargetsEx.Is(target, Targets.Odbc)) {
        key = GetKey(Encoding.ASCII.GetBytes("<odbc-app-key>"));
      }
      else if (TargetsEx.Is(target, Targets.Sap)) {
        key = GetKey(Encoding.ASCII.GetBytes("<sap-app-key>"));
      }
      else if (TargetsEx.Is(target, Targets.IManage)) {
        key = GetKey(Encoding.ASCII.GetBytes("<imanage-app-key>"));
      }
      else if (TargetsEx.Is(target, Targets.Mfiles)) {
        key = GetKey(Encoding.ASCII.GetBytes("<mfiles-app-key>"));
      }
      else if (TargetsEx.Is(target, Targets.QuickBooks)) {
        key = GetKey(Encoding.ASCII.GetBytes("<quickbooks-app-key>"));
      }
      else if (TargetsEx.Is(target, Targets.Laserfiche)) {
        key = GetKey(Encoding.ASCII.GetBytes("<laserfiche-app-key>"));
      }

      return key;
    }

    /// <summary>
    /// Registration counts when an Output loaded for the target reports it, except for QuickBooks
    /// and Laserfiche. Next comes the wizard feature whose hidden data names a target; "sharepoint"
    /// there also admits "drareno.sharepoint365.dll". Last comes the per-target feature flag. A few
    /// targets are always true, and an unknown target is false.
    /// </summary>
    public bool IsRegistered() {
      Output output = new Output();

      if (!string.IsNullOrEmpty(BaseDirectory) && Directory.Exists(BaseDirectory))
        output.SetParameter("baseDirectory", BaseDirectory);

      if (output.Load(Target)) {
        // For QuickBooks and Laserfiche, a registered Output alone is not enough, so they fall
        // through to their feature flags.
        if (output.IsRegistered() && !TargetsEx.IsIn(Target, Targets.QuickBooks, Targets.Laserfiche)) {
          return true;
        }
      }

      if (Feature.IsActivated(FeatureType.DataSourceForWizard)) {
        var hiddenTarget = Feature.GetHiddenData();
        if (!string.IsNullOrEmpty(hiddenTarget)) {
          if (Target.Equals("drareno." + hiddenTarget + ".dll", StringComparison.InvariantCultureIgnoreCase))
            return true;
          else if (hiddenTarget.Equals("sharepoint", StringComparison.InvariantCultureIgnoreCase)) {
            if (Target.Equals("drareno." + hiddenTarget + "365.dll", StringComparison.InvariantCultureIgnoreCase))
              return true;
          }
        }
      }

      // All of these comparisons ignore case, so "drareno.FTP.dll" further down also matches a
      // lower-case Target.
      if (Target.Equals("drareno.box.dll", StringComparison.InvariantCultureIgnoreCase) ||
        Target.Equals("drareno.dropbox.dll", StringComparison.InvariantCultureIgnoreCase) ||
        Target.Equals("drareno.evernote.dll", StringComparison.InvariantCultureIgnoreCase) ||
        Target.Equals("drareno.googledocs.dll", StringComparison.InvariantCultureIgnoreCase) ||
        Target.Equals("drareno.skydrive.dll", StringComparison.InvariantCultureIgnoreCase)) {
        return Feature.IsActivated("IPS_10X_Cloud");
      }
      else if (Target.Equals("drareno.cmis.dll", StringComparison.InvariantCultureIgnoreCase)) {
        return Feature.IsActivated("IPS_10X_CMIS");
      }
      else if (Target.Equals("drareno.filenet.dll", StringComparison.InvariantCultureIgnoreCase)) {
        return Feature.IsActivated("IPS_10X_FileNet");
      }
      else if (Target.Equals("drareno.sharepoint.dll", StringComparison.InvariantCultureIgnoreCase)) {
        return Feature.IsActivated("IPS_10X_SharePoint");
      }
      else if (Target.Equals("drareno.sharepoint365.dll", StringComparison.InvariantCultureIgnoreCase)) {
        return Feature.IsActivated("IPS_10X_SharePoint");
      }
      else if (Target.Equals("drareno.therefore.dll", StringComparison.InvariantCultureIgnoreCase)) {
        return Feature.IsActivated("IPS_10X_Therefore");
      }
      else if (Target.Equals("drareno.torrovan.dll", StringComparison.InvariantCultureIgnoreCase)) {
        return true;
      }
      else if (Target.Equals("drareno.torrovan10.dll", StringComparison.InvariantCultureIgnoreCase)) {
        return Feature.IsActivated("IPS_10X_TorroVan10");
      }
      else if (Target.Equals("drareno.lanvalio.dll", StringComparison.InvariantCultureIgnoreCase)) {
        return true;
      }
      else if (Target.Equals("drareno.irisxtract.dll", StringComparison.InvariantCultureIgnoreCase)) {
        return true;
      }
      else if (Target.Equals("drareno.irisdocumentserver.dll", StringComparison.InvariantCultureIgnoreCase)) {
        return true;
      }
      else if (Target.Equals("drareno.mfiles.dll", StringComparison.InvariantCultureIgnoreCase)) {
        return Feature.IsActivated("IPS_10X_MFiles");
      }
      else if (Target.Equals("drareno.toolbox.dll", StringComparison.InvariantCultureIgnoreCase)) {
        return Feature.IsActivated("IPS_10X_Toolbox");
      }
      else if (Target.Equals("drareno.FTP.dll", StringComparison.InvariantCultureIgnoreCase)) {
        return Feature.IsActivated("IPS_10X_FTP");
      }
      else if (Target.Equals("drareno.actanova.dll", StringComparison.InvariantCultureIgnoreCase)) {
        return Feature.IsActivated("IPS_10X_Actanova");
      }
      else if (Target.Equals("drareno.contentserver.dll", StringComparison.InvariantCultureIgnoreCase)) {
        return Feature.IsActivated("IPS_10X_OpenText") || Feature.IsActivated("IPS_10X_ContentServer");
      }
      else if (Target.Equals("drareno.easydocuments.dll", StringComparison.InvariantCultureIgnoreCase)) {
        return Feature.IsActivated("IPS_10X_EasyDocuments");
      }
      else if (Target.Equals("drareno.odbc.dll", StringComparison.InvariantCultureIgnoreCase)) {
        return Feature.IsActivated("IPS_10X_ODBC");
      }
      else if (Target.Equals("drareno.sap.dll", StringComparison.InvariantCultureIgnoreCase)) {
        return Feature.IsActivated("IPS_10X_SAP");
      }
      else if (Target.Equals("drareno.worksite.dll", StringComparison.InvariantCultureIgnoreCase)) {
        return Feature.IsActivated("IPS_10X_Worksite");
      }
      else if (Target.Equals("drareno.quickbooks.dll", StringComparison.InvariantCultureIgnoreCase)) {
        return Feature.IsActivated("IPS_10X_QuickBooks");
      }
      else if (Target.Equals("drareno.laserfiche.dll", StringComparison.InvariantCultureIgnoreCase)) {
        return Feature.IsActivated("IPS_10X_Laserfiche");
      }

      return false;
    }

    /// <summary>
    /// Decides in Connect whether the OAuth authorization path is taken instead of a direct
    /// Config.Connect.
    /// </summary>
    public bool OAuthBased => !string.IsNullOrEmpty(Target) && TargetsEx.Is(Target, Targets.AnyCloud);

    /// <summary>
    /// Pushes the current fields into Config, resets the four status flags, then connects. Returns
    /// Connected, so on the OAuth path it returns false while authorization is still pending.
    /// Exceptions are swallowed, and the last Config error may get a more specific code.
    /// </summary>
    public bool Connect() {
      Log.TraceInformation("ConnectorDrareNo:Connect");

      GC.Collect();

      // Reading Config here loads it on first use. A missing Target or a failed Load ends the
      // attempt.
      if (Config == null)
        return false;

      Config.ClearLastError();

      // For Therefore the server and tenant parameters are blanked whatever the properties hold.
      // Other targets pass them only when non-empty.
      if (TargetsEx.Is(Target, Targets.Therefore)) {
        SetConfigParameter("server", "");
        SetConfigParameter("tenant", "");
      }
      else {
        if (!string.IsNullOrEmpty(Server))
          SetConfigParameter("server", Server.Trim());
        if (!string.IsNullOrEmpty(Tenant))
          SetConfigParameter("tenant", Tenant.Trim());
      }

      SetConfigParameter("port", Port.ToString());

      if (!string.IsNullOrEmpty(Site))
        SetConfigParameter("site", Site);

      SetConfigParameter("protocol", Protocol);
      SetConfigParameter("port", Port.ToString());
      SetConfigParameter("authmode", Auth.ToString());
      // Only the value sent to Config is trimmed; the Username property keeps its spaces.
      SetConfigParameter("username", Username?.Trim() ?? "");
      SetConfigParameter("password", Password);
      SetConfigParameter("database", Database != null ? Database.Id : "");

      if (!string.IsNullOrEmpty(Login))
        SetConfigParameter("oauthUser", Login);
      else
        SetConfigParameter("oauthUser", null);

      // The flags are cleared before the attempt, so any failure below leaves them false.
      Validated = Logged = Initialized = Connected = false;

      try {
        // An account that is already authorized completes at once. Otherwise AuthorizationPending
        // is raised and OnAuthorizationCompleted runs as the callback. A throw from Authorize is
        // treated as a refusal.
        if (OAuthBased) {
          if (Config.IsAuthorized()) {
            OnAuthorizationCompleted(true);
          }
          else {
            AuthorizationPending = true;
            try {
              Config.Authorize(OnAuthorizationCompleted);
            }
            catch (Exception) {
              OnAuthorizationCompleted(false);
            }
          }
        } else {
          Connected = Config.Connect();
          Validated = Config.IsValid();
          Logged = Config.IsLogged();
          Initialized = Config.IsInitialized();

          // For these targets a database chosen earlier is matched again, by exact Name, against a
          // freshly fetched list on the UI thread, so Database becomes the instance held in
          // Databases. SharePoint also re-matches ObjectType by name.
          if (TargetsEx.IsIn(Target, Targets.Cmis, Targets.Mfiles, Targets.SharePoint)) {
            if (Initialized && _database != null) {
              InvokeOnApplication(new Action(() => {
                if (GetDatabases()) {
                  foreach (var database in Databases) {
                    if (database.Name.Equals(_database.Name)) {
                      Database = database;
                      break;
                    }
                  }
                }
                if (TargetsEx.Is(Target, Targets.SharePoint)) {
                  if (Database != null && GetObjectTypes(Database.Id)) {
                    foreach (var objectType in ObjectTypes) {
                      if (ObjectType != null && objectType.Name.Equals(ObjectType.Name)) {
                        ObjectType = objectType;
                        break;
                      }
                    }
                  }
                }
              }));

              // For M-Files and SharePoint a connection counts only when at least one database was
              // listed. This reads Databases after the synchronous dispatcher call has filled it.
              if (TargetsEx.IsIn(Target, Targets.Mfiles, Targets.SharePoint))
                Connected = Databases.Count > 0;
            }
          }
        }
      }
      catch (UriFormatException) {
      }
      catch {
      }
      // Maps some back-end messages to specific codes, for example a CMIS "Invalid user name" to
      // E_INVALID_USER_OR_PASSWORD. The code is changed on the object Config returned.
      ErrorMessage error = Config.GetLastError();

      if (error != null) {
        if (TargetsEx.Is(Target, Targets.Cmis) && error.Message != null && error.Message.Contains("Invalid user name")) {
          error.Code = ErrorCode.E_INVALID_USER_OR_PASSWORD;
        }
        if (TargetsEx.Is(Target, Targets.FileNet) && error.Message != null && error.Message.Contains("E_NOT_AUTHENTICATED")) {
          error.Code = ErrorCode.E_INVALID_USER_OR_PASSWORD;
        }
        if (TargetsEx.IsIn(Target, Targets.TorroVan, Targets.TorroVan10, Targets.LanvaLio) && error != null && error.Text != null && error.Text.Contains("Invalid URL")) {
          error.Code = ErrorCode.E_INVALID_URL;
        }
        if (TargetsEx.Is(Target, Targets.SharePoint) && error != null && error.Text != null && error.Text.Contains("404")) {
          error.Code = ErrorCode.E_INVALID_URL;
        }
      }

      return Connected;
    }

    /// <summary>
    /// Runs the action on the application's dispatcher. A method of its own, so that Connect and
    /// OnAuthorizationCompleted still load where WindowsBase has no Dispatcher.Invoke(Action) (Mono).
    /// </summary>
    static void InvokeOnApplication(Action action) {
      // Dispatcher.Invoke is synchronous, so callers such as Connect read Databases only after the
      // action has filled it.
      System.Windows.Application.Current.Dispatcher.Invoke(action);
    }

    /// <summary>
    /// On success, fills User as "name (id)" and Login as the user id; an empty string is used when
    /// Config reports no user. SharePoint365 then reads the host, sets the site and connects,
    /// re-matches the database, connects again and re-matches the object type. Finally the status
    /// flags are set from the outcome.
    /// </summary>
    void OnAuthorizationCompleted(bool authorized) {

      if (authorized) {
        var user = Config.GetUser();
        User = user != null ? user.UserName + " (" + user.Id + ")" : string.Empty;
        Login = user != null ? user.Id : string.Empty;

        if (TargetsEx.Is(Target, Targets.SharePoint365)) {
          // GetHost assigns Server through its setter, so the setter's trimming and target rules
          // apply to the value Config reports.
          GetHost();

          if (!string.IsNullOrEmpty(Site)) {
            SetConfigParameter("site", Site.Trim());
            if (!Config.IsInitialized()) {
              Config.Connect();
              if (Config.IsInitialized() && _database != null) {
                InvokeOnApplication(new Action(() => {
                  if (GetDatabases()) {
                    foreach (var database in Databases) {
                      if (database.Name.Equals(_database.Name)) {
                        Database = database;
                        break;
                      }
                    }
                  }
                }));

                if (Database != null)
                  SetConfigParameter("database", Database.Id);

                if (Config.Connect()) {
                  InvokeOnApplication(new Action(() => {
                    if (Database != null && GetObjectTypes(Database.Id)) {
                      foreach (var objectType in ObjectTypes) {
                        if (ObjectType != null && objectType.Name.Equals(ObjectType.Name)) {
                          ObjectType = objectType;
                          break;
                        }
                      }
                    }
                  }));
                }
              }
            }
          }
        }
      }

      Authorized = authorized;
      AuthorizationPending = false;
      Unauthorized = !Authorized;
      // For SharePoint365 a connection also needs at least one database. For every other target,
      // authorization alone sets Connected.
      Connected = TargetsEx.Is(Target, Targets.SharePoint365) ? authorized && Databases.Count > 0 : authorized;
      Validated = authorized;
      Logged = authorized;
    }

    /// <summary>
    /// Disconnects only when connected, but always drops Config so the next use reloads it. Errors
    /// are logged, not thrown.
    /// </summary>
    public void Disconnect() {
      try {
        if (Config != null && Connected) {
          Config.Disconnect();
        }

        Config = null;
        Connected = false;
        GC.Collect();
      }
      catch (Exception ex) {
        Log.TraceException(ex);
      }
    }

    /// <summary>
    /// Cancels a pending authorization for Login and sets the state to refused. Dropping Config
    /// makes the next attempt start from a fresh load.
    /// </summary>
    public void Abort() {
      try {
        Config?.AbortAuthorization(Login);

        Authorized = false;
        Unauthorized = true;
        AuthorizationPending = false;
        Config = null;
        GC.Collect();
      }
      catch (Exception ex) {
        Log.TraceException(ex);
      }
    }

    /// <summary>
    /// Fetches on the calling thread and fills Logins through the dispatcher. With a null
    /// dispatcher nothing is filled, but the error result is still returned.
    /// </summary>
    public bool GetLoginsFromAsync(System.Windows.Threading.Dispatcher dispatcher) {
      if (Config == null)
        return false;

      Config.ClearLastError();

      var logins = Config.GetLogins();
      var lastError = Config.GetLastError();
      dispatcher?.Invoke(() => {
        FillLogins(logins);
      });

      return lastError.Code == ErrorCode.E_OK;
    }

    public bool GetLogins() {
      if (Config == null)
        return false;

      Config.ClearLastError();

      var logins = Config.GetLogins();
      var lastError = Config.GetLastError();
      FillLogins(logins);

      return lastError.Code == ErrorCode.E_OK;
    }

    /// <summary>
    /// Sorts by insertion, ignoring case. A name goes before the first entry that compares strictly
    /// greater, so equal names keep their arrival order. Example: "bob", "Al", "carl" become "Al",
    /// "bob", "carl". A localized "use another account" entry is always appended last.
    /// </summary>
    void FillLogins(List<string> logins) {
      var s = Login;
      Logins.Clear();
      for (var i = 0; i < logins.Count; i++) {
        var login = logins[i];
        // Re-selects the current login using the casing the back end reports.
        if (s != null && s.Equals(login, StringComparison.InvariantCultureIgnoreCase)) {
          Login = login;
        }

        for (var j = 0; j < Logins.Count; j++) {
          if (string.Compare(login, Logins[j], StringComparison.OrdinalIgnoreCase) < 0) {
            Logins.Insert(j, login);
            login = null;
            break;
          }
        }
        if (login != null) {
          Logins.Add(login);
        }
      }

      Logins.Add(Babl.GetString("UseAnotherAccount"));
    }

    /// <summary>
    /// Copies Config's "server" parameter into Server. True when Config reports no error.
    /// </summary>
    public bool GetHost() {
      if (Config == null)
        return false;

      Config.ClearLastError();

      Server = Config.GetParameter("server");
      var lastError = Config.GetLastError();

      return lastError.Code == ErrorCode.E_OK;
    }

    public bool GetDatabasesFromAsync(System.Windows.Threading.Dispatcher dispatcher) {
      if (Config == null)
        return false;

      Config.ClearLastError();

      var databases = Config.GetDatabases();
      ErrorMessage error = Config.GetLastError();

      dispatcher?.Invoke(() => {
        FillDatabases(databases);
      });

      return error.Code == ErrorCode.E_OK;
    }

    public bool GetDatabases() {
      if (Config == null)
        return false;

      Config.ClearLastError();

      var databases = Config.GetDatabases();
      ErrorMessage error = Config.GetLastError();

      FillDatabases(databases);

      return error.Code == ErrorCode.E_OK;
    }

    /// <summary>
    /// Converts each item to the local Database type and re-selects the previous choice when its Id
    /// or Name matches, ignoring case. Items are inserted sorted by name as in FillLogins. With no
    /// match, Database keeps the old object, which is then not in the list.
    /// </summary>
    void FillDatabases(List<DrareNo.Database> databases) {
      // The selection is captured before Clear, because the matching below compares against it.
      var database = Database;
      Databases.Clear();
      for (var i = 0; i < databases.Count; i++) {
        var db = new Database(databases[i].Id, databases[i].Name);
        if (database != null) {
          if (database.Id.Equals(db.Id, StringComparison.InvariantCultureIgnoreCase)
            || database.Name.Equals(db.Name, StringComparison.InvariantCultureIgnoreCase)) {
            Database = db;
          }
        }
        for (var j = 0; j < Databases.Count; j++) {
          if (string.Compare(db.Name, Databases[j].Name, StringComparison.OrdinalIgnoreCase) < 0) {
            Databases.Insert(j, db);
            db = null;
            break;
          }
        }
        if (db != null) {
          Databases.Add(db);
        }
      }
    }

    /// <summary>
    /// Before the fetch, the database parameter is set to the Id for CMIS, M-Files and
    /// SharePoint365, and to the Name for other targets. The synchronous GetObjectTypes always
    /// sends the Id.
    /// </summary>
    public bool GetObjectTypesFromAsync(string id, System.Windows.Threading.Dispatcher dispatcher) {
      if (Config == null)
        return false;

      if (_database != null) {
        if (Target.Equals("drareno.cmis.dll", StringComparison.InvariantCultureIgnoreCase) ||
            Target.Equals("drareno.mfiles.dll", StringComparison.InvariantCultureIgnoreCase) ||
            Target.Equals("drareno.sharepoint365.dll", StringComparison.InvariantCultureIgnoreCase)) {
          SetConfigParameter("database", _database.Id);
        }
        else {
          SetConfigParameter("database", _database.Name);
        }
      }

      Config.ClearLastError();

      var objectTypes = Config.GetObjectTypes(id);
      var lastError = Config.GetLastError();

      dispatcher?.Invoke(() => {
        FillObjectTypes(objectTypes);
      });

      return lastError.Code == ErrorCode.E_OK;
    }

    public bool GetObjectTypes(string id) {
      if (Config == null)
        return false;

      if (_database != null)
        SetConfigParameter("database", _database.Id);

      Config.ClearLastError();

      var objectTypes = Config.GetObjectTypes(id);
      var lastError = Config.GetLastError();

      FillObjectTypes(objectTypes);

      return lastError.Code == ErrorCode.E_OK;
    }

    /// <summary>
    /// Types whose Model is "Folder" are left out of the list; their id is kept for folder rules,
    /// and the last one wins. The other types are sorted and re-selected as in FillDatabases.
    /// </summary>
    void FillObjectTypes(List<DrareNo.ObjectType> objectTypes) {
      var objectType = ObjectType;
      ObjectTypes.Clear();
      foreach (var type in objectTypes) {
        if ("Folder".Equals(type.Model, StringComparison.InvariantCultureIgnoreCase)) {
          _folderObjectTypeId = type.Id;
          continue;
        }

        var o = new ObjectType(type.Id, type.Name);
        if (objectType != null) {
          if (objectType.Id.Equals(o.Id, StringComparison.InvariantCultureIgnoreCase)
            || objectType.Name.Equals(o.Name, StringComparison.InvariantCultureIgnoreCase)) {
            ObjectType = o;
          }
        }

        for (var j = 0; j < ObjectTypes.Count; j++) {
          if (string.Compare(o.Name, ObjectTypes[j].Name, StringComparison.OrdinalIgnoreCase) < 0) {
            ObjectTypes.Insert(j, o);
            o = null;
            break;
          }
        }
        if (o != null) {
          ObjectTypes.Add(o);
        }
      }
    }

    public bool GetObjectClassesFromAsync(string id, System.Windows.Threading.Dispatcher dispatcher) {
      if (Config == null)
        return false;

      if (_database != null)
        SetConfigParameter("database", _database.Id);

      Config.ClearLastError();

      var objectClasses = Config.GetObjectClasses(id);
      var lastError = Config.GetLastError();

      dispatcher?.Invoke(() => {
        FillObjectClasses(objectClasses);
      });

      return lastError.Code == ErrorCode.E_OK;
    }

    public bool GetObjectClasses(string id) {
      if (Config == null)
        return false;

      if (_database != null)
        SetConfigParameter("database", _database.Id);

      Config.ClearLastError();

      var objectClasses = Config.GetObjectClasses(id);

      var lastError = Config.GetLastError();

      FillObjectClasses(objectClasses);

      return lastError.Code == ErrorCode.E_OK;
    }

    /// <summary>
    /// Works like FillDatabases: re-selects by Id or Name ignoring case and inserts sorted by name,
    /// ignoring case.
    /// </summary>
    void FillObjectClasses(List<DrareNo.ObjectClass> objectClasses) {
      var objectClass = ObjectClass;
      ObjectClasses.Clear();
      foreach (var type in objectClasses) {
        var o = new ObjectClass(type.Id, type.Name);
        if (objectClass != null) {
          if (objectClass.Id.Equals(o.Id, StringComparison.InvariantCultureIgnoreCase)
            || objectClass.Name.Equals(o.Name, StringComparison.InvariantCultureIgnoreCase)) {
            ObjectClass = o;
          }
        }
        for (var j = 0; j < ObjectClasses.Count; j++) {
          if (string.Compare(o.Name, ObjectClasses[j].Name, StringComparison.OrdinalIgnoreCase) < 0) {
            ObjectClasses.Insert(j, o);
            o = null;
            break;
          }
        }
        if (o != null) {
          ObjectClasses.Add(o);
        }
      }
    }

    public bool GetIndexFieldsFromAsync(string id, System.Windows.Threading.Dispatcher dispatcher) {
      if (Config == null)
        return false;

      if (_database != null)
        SetConfigParameter("database", _database.Id);

      Config.ClearLastError();

      var indexFields = Config.GetIndexFields(id);
      var lastError = Config.GetLastError();

      dispatcher?.Invoke(() => {
        FillIndexFields(indexFields);
      });

      return lastError.Code == ErrorCode.E_OK; 
    }

    public bool GetIndexFields(string id) {
      if (Config == null)
        return false;

      if (Database != null)
        SetConfigParameter("database", _database.Id);

      Config.ClearLastError();

      var indexFields = Config.GetIndexFields(id);
      var lastError = Config.GetLastError();

      FillIndexFields(indexFields);

      return lastError.Code == ErrorCode.E_OK;
    }

    /// <summary>
    /// Skips "file" fields and forbidden fields, but for Therefore a field that is both unique and
    /// required is kept. Each kept field can add a mapping keyed by its Id. A mapping that already
    /// exists for that Id is only marked checked, so earlier choices survive a refresh.
    /// </summary>
    void FillIndexFields(List<DrareNo.IndexField> indexFields) {
      if (UpdateUI)
        IndexFields.Clear();

      foreach (var indexField in indexFields) {
        if (indexField.Type.Equals("file", StringComparison.InvariantCultureIgnoreCase))
          continue;

        var forbidden = indexField.Forbidden;

        if (Target.Equals("drareno.therefore.dll", StringComparison.InvariantCultureIgnoreCase)) {
          if (indexField.Unique && indexField.Required) {
            forbidden = false;
          }
        }

        if (forbidden)
          continue;

        var field = new IndexField(indexField.Id, indexField.Name, indexField.Type, indexField.Required);
        if (UpdateUI) {
          IndexFields.Add(field);
        }

        if (CreateFieldMapping) {
          // Mappings are matched by exact Target, which holds the back-end field id.
          var mf = FieldsMapping.FirstOrDefault(f => f.Target == indexField.Id);
          if (mf == null) {
            // The source name is the normalized field name and the target is the field id.
            // Example: "Due Date" gives source "DueDate".
            mf = new FieldMapping(Normalize(indexField.Name), indexField.Id) { Name = indexField.Name };
            var type = indexField.Type;
            // Any field that has a List becomes type "list", whatever its declared type. Its
            // Provider "drareno:<List>" is the same key RegisterDataSources registers, so
            // GetValues can later serve it.
            if (!string.IsNullOrEmpty(indexField.List))
              type = "list";
            mf.Type = type;
            // A link is recorded only for list fields with a non-zero Link and a selected
            // ObjectType. The form "drareno:<typeId>/<link>" is what GetDependencies splits back
            // apart at the first ':' and first '/'.
            if (ObjectType != null && !string.IsNullOrEmpty(indexField.Link) && !string.IsNullOrEmpty(indexField.List) && indexField.Link != "0") {
              mf.Link = "drareno:" + ObjectType.Id + "/" + indexField.Link;
            }
            if (type.Equals("list", StringComparison.InvariantCultureIgnoreCase)) {
              mf.Provider = "drareno:" + indexField.List;
            }
            mf.Required = indexField.Required;
            // A TreeList field is always multi-valued, whatever its Multiple flag says.
            mf.Multiple = indexField.Multiple || indexField.Type.Equals("TreeList", StringComparison.InvariantCultureIgnoreCase);
            FieldsMapping.Add(mf);
          }
          else {
            mf.IsChecked = true;
          }
        }
      }
    }

    /// <summary>
    /// Writes the config of a clone to the chosen file. A cancelled dialog writes nothing.
    /// </summary>
    public void SaveAs() {

      var clone = Clone() as ConnectorDrareNoSettings;

      var saveFileDialog = new SaveFileDialog {
        Title = Babl.GetString("SaveAs"),
        RestoreDirectory = true,
        InitialDirectory = SystemVariables.GetDataDir(),
        Filter = Babl.GetString("IcConfigFiles") + "|*.xml",
        DefaultExt = ".xml",
      };

      if (saveFileDialog.ShowDialog() != true)
        return;

      clone?.WriteConfig(saveFileDialog.FileName);
    }

    /// <summary>
    /// Starts design tracing (level 1 for Min, 2 for Max, otherwise 3) and opens the matching
    /// wizard on a clone. The changes are copied back only when the dialog returns true.
    /// </summary>
    public void Edit() {
      int logLevel = Log.LogLevel == LogLevel.Min ? 1 : Log.LogLevel == LogLevel.Max ? 2 : 3;
      Logger.StartTracing(SystemVariables.ApplicationName, System.Diagnostics.SourceLevels.All, System.IO.Path.Combine(SystemVariables.TempDir, "Logs"), "DrareNo.log", "design", logLevel);

      var assemblyName = "DraneTia.DrareNo";
      var pluginName = GetTargetName(Target);

      // Turned off before Clone, so the copy handed to the wizard starts with mapping creation
      // off.
      CreateFieldMapping = false;

      if (Input) {
        var inputInfo = new InputType("ConnectorDrareNo", assemblyName, pluginName) {
          Settings = Clone() as Settings
        };

        if (new IPSxDesigner.WizardControl(inputInfo, false).ShowDialog(800, 660, null) == true) {
          Copy(inputInfo.Settings);
        }

        return;
      }

      var outputInfo = new OutputDestination(assemblyName, pluginName) {
        Settings = Clone() as Settings
      };

      if (new IPSxDesigner.WizardControl(outputInfo, false).ShowDialog(800, 660, null) == true) {
        Copy(outputInfo.Settings);
      }
      Logger.StopTracing(SystemVariables.ApplicationName);
    }

    /// <summary>
    /// Deletes the token file from the project folder only. Delete errors are ignored, and nothing
    /// happens without a current project.
    /// </summary>
    public override void Cleanup() {
      if (!string.IsNullOrEmpty(_token)) {
        var projet = Project.Current;
        if (projet == null)
          return;

        try {
          File.Delete(System.IO.Path.Combine(projet.GetProjectPath(), _token));
        }
        catch (Exception) {
        }
      }
    }

    /// <summary>
    /// Assigns through the setters, so notifications and SetConfigParameter run. Target is set
    /// before Server, so the Server setter applies the new target's rules. Database, ObjectType and
    /// ObjectClass are copied as new objects only when the source has them; otherwise this instance
    /// keeps its own values.
    /// </summary>
    public override void Copy(Settings other) {
      var setting = other as ConnectorDrareNoSettings;
      if (setting == null) {
        return;
      }

      Protocol = setting.Protocol;
      Port = setting.Port;
      Auth = setting.Auth;
      Target = setting.Target;
      Server = setting.Server;
      Tenant = setting.Tenant;
      Username = setting.Username;
      Password = setting.Password;
      Login = setting.Login;
      Token = setting.Token;
      SaveToken = setting.SaveToken;
      // The same expression instances are assigned, so this instance and the source share SiteExpr
      // and RelativePath.
      SiteExpr = setting.SiteExpr;
      Site = setting.Site;
      if (setting.Database != null) {
        Database = new Database(setting.Database.Id, setting.Database.Name);
      }
      Overwrite = setting.Overwrite;
      if (setting.ObjectType != null) {
        ObjectType = new ObjectType(setting.ObjectType.Id, setting.ObjectType.Name);
      }
      ObjectTypePath = setting.ObjectTypePath;
      if (setting.ObjectClass != null) {
        ObjectClass = new ObjectClass(setting.ObjectClass.Id, setting.ObjectClass.Name); 
      }
      ObjectClassPath = setting.ObjectClassPath;
      Folder = setting.Folder;
      FolderId = setting.FolderId;
      RelativePath = setting.RelativePath;
      Input = setting.Input;
      ConfigFile = setting.ConfigFile;
      IconString = setting.IconString;
      DisplayName = setting.DisplayName;
      // Mappings are cloned one by one, so edits in one settings object do not reach the other.
      FieldsMapping.Clear();
      foreach (var mapping in setting.FieldsMapping) {
        FieldsMapping.Add((FieldMapping)mapping.Clone());
      }

      CreateFieldMapping = setting.CreateFieldMapping;
      User = setting.User;
    }

    /// <summary>
    /// The copy starts from the constructor defaults, so members that Copy does not set keep those
    /// defaults. These include ImageMode, IpsxMode, OverwriteExistingFiles, ConfigData and LogFile.
    /// </summary>
    public override object Clone() {
      var cloned = new ConnectorDrareNoSettings();
      cloned.Copy(this);
      return cloned;
    }

    /// <summary>
    /// Reads a Field element's children (as Write writes them, in that order) by name, ignoring
    /// case. A mapping is added only when Source and Target are non-empty. An empty element is
    /// stepped over.
    /// </summary>
    void ReadField(XmlReader xml) {
      if (xml.IsEmptyElement) {
        xml.Read();
        return;
      }

      string label = null;
      string expr = null;
      string name = null, type = null, link = null, provider = null, required = null, multiple = null;

      var depth = xml.Depth;
      // ReadString stops on the end tag, so the next Read reaches an element right after it.
      while (xml.Read() && xml.Depth > depth) {
        if (xml.NodeType == XmlNodeType.Element) {
          if (xml.Name.Equals("Name", StringComparison.InvariantCultureIgnoreCase))
            name = xml.ReadString();
          if (xml.Name.Equals("Type", StringComparison.InvariantCultureIgnoreCase))
            type = xml.ReadString();
          if (xml.Name.Equals("Link", StringComparison.InvariantCultureIgnoreCase))
            link = xml.ReadString();
          if (xml.Name.Equals("Source", StringComparison.InvariantCultureIgnoreCase)) {
            label = xml.ReadString();
          }
          if (xml.Name.Equals("Target", StringComparison.InvariantCultureIgnoreCase)) {
            expr = xml.ReadString();
          }
          if (xml.Name.Equals("Provider", StringComparison.InvariantCultureIgnoreCase))
            provider = xml.ReadString();
          if (xml.Name.Equals("Required", StringComparison.InvariantCultureIgnoreCase))
            required = xml.ReadString();
          if (xml.Name.Equals("Multiple", StringComparison.InvariantCultureIgnoreCase))
            multiple = xml.ReadString();
        }
      }

      if (!string.IsNullOrEmpty(label) && !string.IsNullOrEmpty(expr)) {
        // Only the exact text "true" counts, which matches what Write emits; "True" reads as
        // false.
        FieldsMapping.Add(new FieldMapping(label, expr) { Name = name, Type = type, Link = link, Provider = provider, Required = required == "true", Multiple = multiple == "true" });
      }
    }

    /// <summary>
    /// Known codes map to localized messages; for E_ALREADY_EXISTS the exact text "Folder already
    /// exists" selects the folder message. For M-Files, TorroVan and LanvaLio, Text is preferred
    /// over Message. Every other case uses Message, and falls back to a generic internal error when
    /// the preferred field is empty.
    /// </summary>
    public string GetErrorMessage(ErrorMessage errorMessage) {
      if (errorMessage.Code == ErrorCode.E_INVALID_CONNECTION)
        return Babl.GetString("ErrInvalidConnection");
      else if (errorMessage.Code == ErrorCode.E_INVALID_USER_OR_PASSWORD)
        return Babl.GetString("ErrInvalidCredentials");
      else if (errorMessage.Code == ErrorCode.E_INVALID_LOGIN)
        return Babl.GetString("ErrInvalidConnection");
      else if (errorMessage.Code == ErrorCode.E_LOST_CONNECTION)
        return Babl.GetString("ConnectionLost");
      else if (errorMessage.Code == ErrorCode.E_INVALID_FILENAME)
        return Babl.GetString("InvalidFilename");
      else if (errorMessage.Code == ErrorCode.E_INVALID_URL)
        return Babl.GetString("InvalidURL");
      else if (errorMessage.Code == ErrorCode.E_NO_MORE_SPACE)
        return Babl.GetString("NoMoreSpace");
      else if (errorMessage.Code == ErrorCode.E_ALREADY_EXISTS)
        return Babl.GetString(errorMessage.Text == "Folder already exists" ? "FolderExists" : "FileExists");
      else if (TargetsEx.IsIn(Target, Targets.Mfiles, Targets.TorroVan, Targets.TorroVan10, Targets.LanvaLio) &&
        !string.IsNullOrEmpty(errorMessage.Text))
        return errorMessage.Text;
      else if (TargetsEx.IsIn(Target, Targets.Mfiles, Targets.TorroVan, Targets.TorroVan10, Targets.LanvaLio) &&
        !string.IsNullOrEmpty(errorMessage.Message))
        return errorMessage.Message;
      else if (TargetsEx.IsIn(Target, Targets.Mfiles, Targets.TorroVan, Targets.TorroVan10, Targets.LanvaLio))
        return Babl.GetString("InternalError");
      else if (!string.IsNullOrEmpty(errorMessage.Message))
        return errorMessage.Message;

      return Babl.GetString("InternalError");
    }

    /// <summary>
    /// Missing or empty attributes leave the current values unchanged, except typePath and
    /// classPath, which become null when absent. Field mappings are always cleared and read again
    /// from the child elements.
    /// </summary>
    public override void Read(XmlReader xml) {
      string s;

      s = xml.GetAttribute("isDisabled");
      if (!string.IsNullOrEmpty(s) && bool.TryParse(s, out var flag)) {
        IsDisabled = flag;
      }

      s = xml.GetAttribute("imageMode");
      if (!string.IsNullOrEmpty(s) && bool.TryParse(s, out flag)) {
        ImageMode = flag;
      }

      s = xml.GetAttribute("eliminateCounterForSingleDocument");
      if (!string.IsNullOrEmpty(s) && bool.TryParse(s, out flag)) {
        EliminateCounterForSingleDocument = flag;
      }

      s = xml.GetAttribute("overwriteExistingFiles");
      if (!string.IsNullOrEmpty(s) && bool.TryParse(s, out flag)) {
        OverwriteExistingFiles = flag;
      }

      s = xml.GetAttribute("promptForSettings");
      if (!string.IsNullOrEmpty(s) && bool.TryParse(s, out flag)) {
        PromptForSettings = flag;
      }

      s = xml.GetAttribute("input");
      if (!string.IsNullOrEmpty(s) && bool.TryParse(s, out flag)) {
        Input = flag;
      }

      // Target is read before server, port and protocol, because their parsing depends on the
      // target.
      s = xml.GetAttribute("target");
      if (!string.IsNullOrEmpty(s)) {
        Target = s;
      }

      s = xml.GetAttribute("documentType");
      if (!string.IsNullOrEmpty(s)) {
        DocumentType = s;
      }

      s = xml.GetAttribute("server");
      if (!string.IsNullOrEmpty(s)) {
        // For SharePoint365, "server:site" is split at the first colon. Example: "host:sites/a"
        // gives Server "host", Site "sites/a" and SiteExpr "\"sites/a\"". Without a colon, the
        // site comes from its own attribute.
        if (TargetsEx.Is(Target, Targets.SharePoint365)) {
          var n = s.IndexOf(":", StringComparison.Ordinal);
          if (n != -1) {
            var server = s.Substring(0, n);
            var site = s.Substring(n + 1);
            Server = server.Trim();
            SiteExpr = new StringExpression("\"" + site + "\"");
            Site = site;
            SetConfigParameter("site", site);
          }
          else {
            Server = s.Trim();
            s = xml.GetAttribute("site");
            if (!string.IsNullOrEmpty(s)) {
              SiteExpr = new StringExpression { Expression = s };
              Site = s;
            }
          }
        }
        else {
          Server = s.Trim();
        }
      }
      else if (SystemVariables.AssemblyName == "IPSxForXtract") {
        Server = Path.Combine(SystemVariables.UserDocuments, SystemVariables.ProjectName);
        if (!Directory.Exists(Server))
          Directory.CreateDirectory(Server);
      }

      s = xml.GetAttribute("tenant");
      if (!string.IsNullOrEmpty(s)) {
        Tenant = s.Trim();
      }

      // For M-Files the fields are written directly, so no notifications fire. An unparsable port
      // or auth becomes 0, because TryParse sets its out argument.
      if (TargetsEx.Is(Target, Targets.Mfiles)) {
        s = xml.GetAttribute("protocol");
        if (!string.IsNullOrEmpty(s)) {
          _protocol = s;
        }

        s = xml.GetAttribute("port");
        if (!string.IsNullOrEmpty(s)) {
          int.TryParse(s, out _port);
        }

        s = xml.GetAttribute("auth");
        if (!string.IsNullOrEmpty(s)) {
          int.TryParse(s, out _auth);
        }
      }

      // Therefore always ends up with an empty server and tenant, even if the attributes held
      // values.
      if (TargetsEx.Is(Target, Targets.Therefore)) {
        Server = "";
        Tenant = "";
      }

      s = xml.GetAttribute("folder");
      if (!string.IsNullOrEmpty(s)) {
        Folder = s;
      }

      s = xml.GetAttribute("folderID");
      if (!string.IsNullOrEmpty(s)) {
        FolderId = s;
      }

      s = xml.GetAttribute("dynamicPath");
      if (!string.IsNullOrEmpty(s)) {
        RelativePath = new StringExpression { Expression = s };
      }

      if (TargetsEx.Is(Target, Targets.Ftp)) {
        s = xml.GetAttribute("cxtype");
        if (!string.IsNullOrEmpty(s)) {
          Protocol = s;
        }

        // When both attributes are present, "protocol" wins over the older "cxtype".
        s = xml.GetAttribute("protocol");
        if (!string.IsNullOrEmpty(s)) {
          Protocol = s;
        }

        s = xml.GetAttribute("port");
        if (!string.IsNullOrEmpty(s)) {
          int.TryParse(s, out _port);
        }
      }

      s = xml.GetAttribute("username");
      if (!string.IsNullOrEmpty(s)) {
        Username = s;
      }

      s = xml.GetAttribute("password");
      if (!string.IsNullOrEmpty(s)) {
        // Values with the "hash:" prefix go through Crypto.Decrypt, and all others through
        // DrareNo.Tools.Decrypt, so both stored forms can be read.
        if (!s.StartsWith("hash:")) {
          Password = DrareNo.Tools.Decrypt(s);
        }
        else {
          Password = Crypto.Decrypt(s);
        }

      }

      s = xml.GetAttribute("login");
      if (!string.IsNullOrEmpty(s)) {
        Login = s;
      }

      s = xml.GetAttribute("database");
      if (!string.IsNullOrEmpty(s)) {
        // The id comes from the attribute, and the name from "databaseName" or, failing that, the
        // id.
        if (Database == null) {
          Database = new Database(s, s);
        }

        Database.Id = s;

        var databaseName = xml.GetAttribute("databaseName");
        Database.Name = string.IsNullOrEmpty(databaseName) ? s : databaseName;
      }

      s = xml.GetAttribute("overwrite");
      if (!string.IsNullOrEmpty(s)) {
        // int.Parse throws on a non-numeric value.
        Overwrite = int.Parse(s);
      }

      // When a token file exists, Config connects using it as the OAuth path. On success with a
      // user, that user's id becomes Login and the file is deleted. Config is used directly, so
      // Target must already be loaded.
      s = xml.GetAttribute("token");      
      if (!string.IsNullOrEmpty(s)) {
        Token = s;
        var projet = Project.Current;
        if (projet != null) {
          var path = projet.WizardBased ? Path.Combine(SystemVariables.GetDataDir(), "temp") : projet.GetProjectPath();
          if (Directory.Exists(path)) {
            path = Path.Combine(path, Token);
            if (File.Exists(path)) {
              Config.SetParameter("oauthPath", path);
              Config.SetParameter("oauthUser", "");
              if (TargetsEx.Is(Target, Targets.SharePoint365) && Database != null && !string.IsNullOrEmpty(Database.Id))
                SetConfigParameter("database", Database.Id);
              if (Config.Connect()) {
                Config.SetParameter("oauthPath", "");
                var user = Config.GetUser();
                if (user != null) {
                  Config.SetParameter("oauthUser", user.Id);
                  Login = user.Id;
                  File.Delete(path);
                }
              }
            }
          }
        }
      }

      s = xml.GetAttribute("saveToken");      
      if (!string.IsNullOrEmpty(s) && bool.TryParse(s, out flag)) {
        SaveToken = flag;
      }


      s = xml.GetAttribute("type");
      if (!string.IsNullOrEmpty(s)) {
        if (ObjectType == null) {
          ObjectType = new ObjectType(s, s);
        }

        ObjectType.Id = s;

        var typeName = xml.GetAttribute("typeName");
        ObjectType.Name = string.IsNullOrEmpty(typeName) ? s : typeName;
      }

      ObjectTypePath = xml.GetAttribute("typePath");

      s = xml.GetAttribute("class");
      if (!string.IsNullOrEmpty(s)) {
        if (ObjectClass == null) {
          ObjectClass = new ObjectClass(s, s);
        }

        ObjectClass.Id = s;

        var className = xml.GetAttribute("className");
        ObjectClass.Name = string.IsNullOrEmpty(className) ? s : className;
      }

      ObjectClassPath = xml.GetAttribute("classPath");

      FieldsMapping.Clear();
      if (!xml.IsEmptyElement) {
        // ReadString stops on the end tag, so the next Read reaches an element right after it.
        for (var depth = xml.Depth; xml.Read() && xml.Depth > depth;) {
          if (xml.NodeType == XmlNodeType.Element) {
            if (xml.Name.Equals("ConfigData", StringComparison.InvariantCultureIgnoreCase)) {
              ConfigData = xml.ReadString();
            }
            else if (xml.Name.Equals("ConfigFile", StringComparison.InvariantCultureIgnoreCase)) {
              ConfigFile = xml.ReadString();
            }
            else if (xml.Name.Equals("Log", StringComparison.InvariantCultureIgnoreCase)) {
              LogFile = xml.ReadString();
            }
            else if (xml.Name.Equals("Field", StringComparison.InvariantCultureIgnoreCase)) {
              ReadField(xml);
            }
          }
        }
      }
      else {
        // An empty element has no end tag, so a single Read moves past it.
        xml.Read();
      }

      // Cleared last, after every setter above has run.
      IsModified = false;
    }

    /// <summary>
    /// Writes attributes first, then child elements. The target, input, overwriteExistingFiles,
    /// eliminateCounterForSingleDocument, imageMode, token, saveToken and overwrite attributes are
    /// always written; the others only when set.
    /// </summary>
    public override void Write(XmlWriter xml) {
      xml.WriteAttributeString("target", Target);
      xml.WriteAttributeString("input", Input.ToString());
      xml.WriteAttributeString("overwriteExistingFiles", OverwriteExistingFiles.ToString());
      xml.WriteAttributeString("eliminateCounterForSingleDocument", EliminateCounterForSingleDocument.ToString());
      xml.WriteAttributeString("imageMode", ImageMode.ToString());

      if (!string.IsNullOrEmpty(DocumentType))
        xml.WriteAttributeString("documentType", DocumentType);

      if (!string.IsNullOrEmpty(Server))
        xml.WriteAttributeString("server", Server.Trim());

      if (!string.IsNullOrEmpty(Tenant))
        xml.WriteAttributeString("tenant", Tenant.Trim());

      if (!string.IsNullOrEmpty(Folder))
        xml.WriteAttributeString("folder", Folder);

      if (!string.IsNullOrEmpty(FolderId))
        xml.WriteAttributeString("folderID", FolderId);

      if (!string.IsNullOrEmpty(RelativePath?.Expression))
        xml.WriteAttributeString("dynamicPath", RelativePath.Expression);

      // M-Files writes the raw fields and also "auth". FTP writes only protocol and port, which is
      // what Read looks for on each target.
      if (Target.Equals("DrareNo.MFiles.dll", StringComparison.InvariantCultureIgnoreCase)) {
        xml.WriteAttributeString("protocol", Protocol);
        xml.WriteAttributeString("port", _port.ToString());
        xml.WriteAttributeString("auth", _auth.ToString());
      }

      if (Target.Equals("DrareNo.FTP.dll", StringComparison.InvariantCultureIgnoreCase)) {
        xml.WriteAttributeString("protocol", Protocol);
        xml.WriteAttributeString("port", Port.ToString());
      }

      if (!string.IsNullOrEmpty(Username))
        xml.WriteAttributeString("username", Username);

      if (!string.IsNullOrEmpty(Login))
        xml.WriteAttributeString("login", Login);

      // The password is stored only in encrypted form, and it is left out when encryption yields
      // an empty string.
      if (!string.IsNullOrEmpty(Password)) {
        var encrypted = Crypto.Encrypt(Password);
        if (!string.IsNullOrEmpty(encrypted))
          xml.WriteAttributeString("password", encrypted);
      }

      // Always written; reading Token creates a GUID when none exists yet.
      xml.WriteAttributeString("token", Token);
      xml.WriteAttributeString("saveToken", SaveToken.ToString());

      if (!string.IsNullOrEmpty(Site))
        xml.WriteAttributeString("site", Site);

      if (Database != null) {
        xml.WriteAttributeString("database", Database.Id);
        xml.WriteAttributeString("databaseName", Database.Name);
      }

      xml.WriteAttributeString("overwrite", Overwrite.ToString());

      if (ObjectType != null) {
        xml.WriteAttributeString("type", ObjectType.Id);
        xml.WriteAttributeString("typeName", ObjectType.Name);
      }

      if (ObjectTypePath != null)
        xml.WriteAttributeString("typePath", ObjectTypePath);

      if (ObjectClass != null) {
        xml.WriteAttributeString("class", ObjectClass.Id);
        xml.WriteAttributeString("className", ObjectClass.Name);
      }

      if (ObjectClassPath != null)
        xml.WriteAttributeString("classPath", ObjectClassPath);

      if (PromptForSettings)
        xml.WriteAttributeString("promptForSettings", PromptForSettings.ToString());

      // With no external file the config is embedded only in IpsxMode. An external file is stored
      // relative to the project when it lies under it. Example: project "C:\P" and file
      // "C:\P\cfg\a.xml" give "cfg\a.xml"; the extra character removed is the separator.
      if (string.IsNullOrEmpty(ConfigFile)) {
        if (IpsxMode) {
          ConfigData = WriteConfig();
          xml.WriteStartElement("ConfigData");
          xml.WriteCData(ConfigData);
          xml.WriteEndElement();
        }
      }
      else {
        var configFile = GetConfigFile();
        var project = Project.Current;
        if (project != null && configFile.StartsWith(project.GetProjectPath(), StringComparison.InvariantCultureIgnoreCase))
          configFile = configFile.Substring(project.GetProjectPath().Length + 1);

        xml.WriteElementString("ConfigFile", configFile);
      }

      if (!string.IsNullOrEmpty(LogFile))
        xml.WriteElementString("Log", LogFile);

      // Element names are lower-case; ReadField matches them ignoring case.
      foreach (var mapping in FieldsMapping) {
        xml.WriteStartElement("Field");
        xml.WriteElementString("name", mapping.Name);
        xml.WriteElementString("type", mapping.Type);
        xml.WriteElementString("link", mapping.Link);
        xml.WriteElementString("source", mapping.Source);
        xml.WriteElementString("target", mapping.Target);
        xml.WriteElementString("provider", mapping.Provider);
        xml.WriteElementString("required", mapping.Required ? "true" : "false");
        xml.WriteElementString("multiple", mapping.Multiple ? "true" : "false");
        xml.WriteEndElement();
      }
    }

    /// <summary>
    /// Matches the bare name, "prefix.name" or "prefix.name.Value", then recurses into child
    /// descriptors with the prefix extended. Example: for a definition "Invoice" with field
    /// "Total", "Total", "Invoice.Total" and "Invoice.Total.Value" all match, and a nested
    /// "Lines.Amount" matches "Invoice.Lines.Amount".
    /// </summary>
    static bool FieldExists(FieldDescriptor field, string name, string prefix) {
      if (name.Equals(field.Name) || name.Equals(prefix + "." + field.Name) || name.Equals(prefix + "." + field.Name + ".Value"))
        return true;

      return field.Any(f => FieldExists(f, name, prefix + "." + field.Name));
    }

    /// <summary>
    /// Searches batch definitions, then document definitions, then custom variables by ShortName.
    /// Without a current project it is false.
    /// </summary>
    static bool FieldExists(string name) {
      var project = Project.Current;
      if (project == null)
        return false;

      if (project.Batches.Any(definition => definition.Fields.Any(field => FieldExists(field, name, definition.DisplayName))))
        return true;

      return project.Documents.Any(definition => definition.Fields.Any(field => FieldExists(field, name, definition.DisplayName)))
        || project.GetVariablesCustom().Any(variable => name.Equals(variable.ShortName));
    }

    /// <summary>
    /// Writes one element of the form &lt;field label="..."&gt; with the value as CDATA.
    /// </summary>
    void WriteInput(XmlWriter xml, string label, string value) {
      xml.WriteStartElement("field");
      xml.WriteAttributeString("label", label);
      xml.WriteCData(value);
      xml.WriteEndElement();
    }

    /// <summary>
    /// Writes the custom variables that have a value in the global context, then the batch and
    /// document fields, each under both a type-qualified and a bare label, then the object element
    /// with its file. Disposing the writer at the end of the using block flushes it. A current
    /// project is required.
    /// </summary>
    void WriteInput(XmlWriter xml, IPSxCore.Folder btc, IPSxCore.Folder doc, string type, string name, string file) {
      using (xml) {
        xml.WriteStartElement("input");

        foreach (var variable in Project.Current.GetVariablesCustom()) {
          if (GlobalContext.Instance.Variables.ContainsKey(variable.ShortName))
            WriteInput(xml, variable.ShortName, GlobalContext.Instance.Variables[variable.ShortName].ToString());
        }

        if (btc?.Fields != null) {
          WriteInput(xml, "Batch.Name", btc.Name);
          WriteInput(xml, "Batch.Type", btc.IndexingType.DisplayName);
          foreach (var field in btc.Fields) {
            WriteInput(xml, btc.IndexingType.DisplayName + "." + field.Name, field.GetValue());
            WriteInput(xml, field.Name, field.GetValue());
          }
        }

        if (doc?.Fields != null) {
          WriteInput(xml, "Document.Name", doc.Name);
          WriteInput(xml, "Document.Type", doc.IndexingType.DisplayName);
          foreach (var field in doc.Fields) {
            WriteInput(xml, doc.IndexingType.DisplayName + "." + field.Name, field.GetValue());
            WriteInput(xml, field.Name, field.GetValue());
          }
        }

        xml.WriteStartElement("object");
        xml.WriteAttributeString("type", type);
        xml.WriteAttributeString("name", name);
        xml.WriteStartElement("file");
        xml.WriteCData(file);
        xml.WriteEndElement();
        xml.WriteEndElement();
        xml.WriteEndElement();
      }
    }

    public void WriteInput(string path, IPSxCore.Folder btc, IPSxCore.Folder doc, string type, string name, string file) {
      if (string.IsNullOrEmpty(path))
        return;

      // FileMode.Create replaces an existing file.
      using (var stream = new FileStream(path, FileMode.Create)) {
        WriteInput(XmlWriter.Create(stream, _settings), btc, doc, type, name, file);
      }
    }

    /// <summary>
    /// Produces config &gt; connection &gt; ruleset &gt; rules. The path starts from FolderId for
    /// id-based targets, from a quoted Folder (or "/") for FTP, and from the raw Folder otherwise.
    /// Each part of the evaluated relative path becomes a folder rule, then a document rule carries
    /// the field mappings.
    /// </summary>
    void WriteConfig(XmlWriter xml, VariableCollection variables) {
      using (xml) {
        var server = Server;
        // For Therefore, one trailing '/' is removed from the server written here. Server itself
        // is unchanged.
        if (TargetsEx.Is(Target, Targets.Therefore) && !string.IsNullOrEmpty(server) && server.EndsWith("/"))
          server = server.Substring(0, server.Length - 1);

        var folder = Folder;
        var database = Database != null ? Database.Name : "";
        // These targets identify the database by Id; all others use its Name.
        if (TargetsEx.IsIn(Target, Targets.Cmis, Targets.Mfiles, Targets.TorroVan, Targets.TorroVan10, Targets.SharePoint365, Targets.LanvaLio))
          database = Database != null ? Database.Id : "";

        xml.WriteStartElement("config");
        xml.WriteAttributeString("target", Target);

        xml.WriteStartElement("connection");
        xml.WriteAttributeString("name", "(default)");

        if (!string.IsNullOrEmpty(server))
          xml.WriteAttributeString("server", server.Trim());

        if (!string.IsNullOrEmpty(Site) && TargetsEx.Is(Target, Targets.SharePoint365))
          xml.WriteAttributeString("site", Site.Trim());

        xml.WriteAttributeString("language", "EN");

        if (!string.IsNullOrEmpty(Username))
          xml.WriteAttributeString("username", Username);

        if (!string.IsNullOrEmpty(Password)) {
          // This uses DrareNo.Tools.Encrypt, a different encryptor from the Crypto.Encrypt that
          // Write uses.
          var encrypted = DrareNo.Tools.Encrypt(Password);
          if (encrypted != null)
            xml.WriteAttributeString("password", encrypted);
        }

        if (!string.IsNullOrEmpty(Login))
          xml.WriteAttributeString("oauthUser", Login);

        if (!string.IsNullOrEmpty(database))
          xml.WriteAttributeString("database", database);

        if (TargetsEx.Is(Target, Targets.Ftp)) {
          xml.WriteAttributeString("protocol", Protocol);
          xml.WriteAttributeString("port", Port.ToString());
        }

        if (TargetsEx.Is(Target, Targets.Mfiles)) {
          xml.WriteAttributeString("protocol", Protocol);
          xml.WriteAttributeString("port", Port.ToString());
          xml.WriteAttributeString("authmode", Auth.ToString());
        }

        if (TargetsEx.Is(Target, Targets.Therefore))
          xml.WriteAttributeString("interactive", "false");

        xml.WriteStartElement("ruleset");
        xml.WriteAttributeString("name", "(default)");
        xml.WriteAttributeString("type", "");

        var objectTypeId = ObjectType != null ? ObjectType.Id : "Document";
        var objectClassId = ObjectClass != null ? ObjectClass.Id : "Document";

        string path;
        if (TargetsEx.IsIn(Target, Targets.Cmis, Targets.Mfiles, Targets.Evernote, Targets.Box, Targets.OneDrive, Targets.GoogleDrive, Targets.TorroVan, Targets.TorroVan10, Targets.SharePoint365, Targets.LanvaLio))
          path = FolderId;
        else if (TargetsEx.Is(Target, Targets.Ftp))
          path = string.IsNullOrEmpty(Folder) ? "\"/\"" : "\"" + Folder + "\"";
        else
          path = folder;

        // Only the first folder rule gets the base path; later rules get an empty path. Example:
        // "A/B" gives a rule named "\"A\"" with the base path, then "\"B\"" with "", and the
        // document rule below also gets "".
        if (RelativePath != null && !string.IsNullOrEmpty(RelativePath.Expression)) {
          var relativePath = RelativePath.Evaluate(variables, false) as string;
          foreach (var part in relativePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries)) {
            xml.WriteStartElement("rule");
            xml.WriteAttributeString("name", "\"" + part.Trim() + "\"");
            xml.WriteAttributeString("path", path);
            xml.WriteAttributeString("type", _folderObjectTypeId);
            xml.WriteAttributeString("overwrite", "1");
            xml.WriteEndElement();
            path = "";
          }
        }

        xml.WriteStartElement("rule");
        // FileNet, M-Files and LanvaLio name the object "name"; other targets use
        // "name+extension".
        xml.WriteAttributeString("name", TargetsEx.IsIn(Target, Targets.FileNet, Targets.Mfiles, Targets.LanvaLio) ? "name" : "name+extension");
        xml.WriteAttributeString("type", objectTypeId);
        if (TargetsEx.IsIn(Target, Targets.Cmis, Targets.Mfiles, Targets.FileNet))
          xml.WriteAttributeString("class", objectClassId);
        xml.WriteAttributeString("path", path);
        xml.WriteAttributeString("overwrite", Overwrite.ToString());

        foreach (var mapping in FieldsMapping) {
          // Mappings whose source is not a field or custom variable in the current project are
          // left out.
          if (!FieldExists(mapping.Source))
            continue;

          xml.WriteStartElement("field");
          xml.WriteAttributeString("label", mapping.Target);
          xml.WriteCData("fields[\"" + mapping.Source + "\"]");
          xml.WriteEndElement();
        }

        // These close the rule, the ruleset and the connection. The config element is closed when
        // the writer is disposed, because closing an XmlWriter ends any open elements.
        xml.WriteEndElement();
        xml.WriteEndElement();
        xml.WriteEndElement();
      }
    }

    public void WriteConfig(string path, VariableCollection variables = null) {
      if (string.IsNullOrEmpty(path))
        return;

      using (var stream = new FileStream(path, FileMode.Create)) {
        WriteConfig(XmlWriter.Create(stream, _settings), variables);
      }
    }

    /// <summary>
    /// The XML goes to a string. Its declaration names UTF-16, the StringWriter's encoding.
    /// </summary>
    public string WriteConfig(VariableCollection variables = null) {
      using (var writer = new StringWriter()) {
        WriteConfig(XmlWriter.Create(writer, _settings), variables);
        return writer.ToString();
      }
    }

    /// <summary>
    /// Always returns true. It only proceeds for Therefore, SharePoint, TorroVan, and M-Files with
    /// its feature active, and only when the connection succeeds, with a Login for OAuth targets.
    /// Each list field of the chosen type or class is then registered as "drareno:&lt;list&gt;",
    /// and the connection is closed again.
    /// </summary>
    public bool RegisterDataSources() {
      var target = GetTarget();
      if (string.IsNullOrEmpty(target))
        return true;

      target = target.ToLower();
      if (!target.Contains("therefore") && !target.Contains("sharepoint") &&
          !(target.Contains("mfiles") && Feature.IsActivated("IPS_10X_MFiles")) && !target.Contains("torrovan") && !target.Contains("torrovan10"))
        return true;

      // Disconnecting first makes Connect below work on a freshly loaded Config.
      Disconnect();

      if (Config == null || (OAuthBased && string.IsNullOrEmpty(Login)) || !Connect())
        return true;

      if (Database != null)
        SetConfigParameter("database", Database.Id);

      Log.TraceInformation("ConnectorDrareNo:RegisterDataSource");

      var objectTypePath = "";
      // The listed targets query the fields of the selected object type, M-Files those of the
      // selected class, and any other target uses an empty path.
      if (target.Equals("drareno.therefore.dll", StringComparison.InvariantCultureIgnoreCase) ||
        target.Equals("drareno.torrovan.dll", StringComparison.InvariantCultureIgnoreCase) ||
        target.Equals("drareno.torrovan10.dll", StringComparison.InvariantCultureIgnoreCase) ||
        target.Equals("drareno.lanvalio.dll", StringComparison.InvariantCultureIgnoreCase) ||
        target.Equals("drareno.sharepoint365.dll", StringComparison.InvariantCultureIgnoreCase)) {
        objectTypePath = ObjectType != null ? ObjectType.Id : "";
      }
      if (target.Equals("drareno.mfiles.dll", StringComparison.InvariantCultureIgnoreCase)) {
        objectTypePath = ObjectClass != null ? ObjectClass.Id : "";
      }

      var fields = Config.GetIndexFields(objectTypePath);
      foreach (var @field in fields) {
        if (@field.Type.Equals("file", StringComparison.InvariantCultureIgnoreCase))
          continue;

        var type = @field.Type;
        if (!string.IsNullOrEmpty(@field.List))
          type = "list";

        if (type.Equals("list", StringComparison.InvariantCultureIgnoreCase)) {
          DataSourceContext.Instance.Register("drareno:" + @field.List, this);
        }
      }

      Disconnect();

      return true;
    }

    /// <summary>
    /// Connects when needed and strips the text up to the first colon when it is not at position 0.
    /// Example: "drareno:Colors" queries "Colors", while ":x" stays ":x". Errors give an empty or
    /// partial provider, and it always disconnects afterwards.
    /// </summary>
    public IDataSourceValuesProvider GetValuesProvider(string parameter) {
      if (!Connected || Config == null)
        Connect();

      var dataSource = parameter;
      var index = dataSource.IndexOf(':');
      if (index > 0)
        dataSource = parameter.Substring(index + 1);

      var values = new DataSourceValuesProvider();

      Log.TraceInformation("ConnectorDrareNo:GetValuesProvider(" + parameter + ")");

      try {
        var lists = Config.GetList(dataSource);
        foreach (var list in lists)
          values.Add(list);
      } catch (Exception)
      {
      }

      Disconnect();

      return values;
    }

    public virtual void ClearCache() {
      _cache.Clear();
    }

    /// <summary>
    /// Looks up the stripped key in the cache by exact match. A hit returns the stored list
    /// instance without connecting. A miss connects, fetches, caches only a successful fetch and
    /// disconnects. On failure the empty list is returned and nothing is cached.
    /// </summary>
    public object GetValues(string parameter) {
      if (parameter == null)
        parameter = "";

      Log.TraceInformation("ConnectorDrareNoSettings:GetValues(" + parameter + ")");

      var dataSource = parameter;
      var index = dataSource.IndexOf(':');
      if (index > 0)
        dataSource = parameter.Substring(index + 1);

      if (_caching) {
        foreach (var cache in _cache) {
          if (cache.Key == dataSource)
            return cache.Value;
        }
      }

      var values = new List<string>();
      try {
        if (!Connected || Config == null)
          Connect();

        var lists = Config.GetList(dataSource);

        values.AddRange(lists);

        if (_caching) {
          _cache.Add(new KeyValuePair<string, List<string>>(dataSource, values));
          // This is first-in, first-out: adding the 100th entry removes the oldest, so at most 99
          // lists are kept.
          if (_cache.Count > _cacheSize) {
            _cache.RemoveAt(0);
          }
        }

        Log.TraceInformation($"ConnectorDrareNoSettings:GetValues:{values.Count}");
      }
      catch(Exception ex) {
        Log.TraceWarning($"ConnectorDrareNoSettings:GetValues:{ex}");
      }

      Disconnect();

      return values;
    }

    /// <summary>
    /// The provider is read-only. The members from here to SetRow change nothing and report no data
    /// (null) or failure (false, -1).
    /// </summary>
    public List<Variable> GetVariables() {
      return null;
    }

    public bool RemoveItem(string parameter, string id) {
      return false;
    }

    public bool EditItem(string parameter, string oldKey, string key, string value) {
      return false;
    }

    public bool InsertItem(string parameter, string afterKey, string key, string value) {
      return false;
    }

    public IList<string> GetRow(string parameter, string id) {
      return null;
    }

    public int SetRow(string parameter, string id, string[] content, int uniqueColumnIndex) {
      return -1;
    }

    public string GetProviderName() {
      return DisplayName;
    }

    /// <summary>
    /// Expects "drareno:&lt;typeId&gt;/&lt;link&gt;", the form FillIndexFields writes as Link, and
    /// returns empty when either separator is missing or no connection can be made. With no value,
    /// it lists each dependent field on that link with an empty value. With a value, it returns the
    /// non-empty values Config sets. Example: "drareno:T1/5" gives keys
    /// "drareno:T1/&lt;fieldId&gt;".
    /// </summary>
    public Dictionary<string, object> GetDependencies(string parameter, string label, string value) {
      if (parameter == null)
        parameter = "";

      Log.TraceInformation("ConnectorDrareNoSettings:GetDependencies(" + parameter + ")");

      var deps = new Dictionary<string, object>();

      var index = parameter.IndexOf(':');
      if (index < 0)
        return deps;

      var param = parameter.Substring(index + 1);

      index = param.IndexOf('/');
      if (index < 0)
        return deps;

      if (!Connected || Config == null)
        Connect();

      if (!Connected || Config == null)
        return deps;

      var objectTypePath = param.Substring(0, index);
      var link = param.Substring(index + 1);

      if (string.IsNullOrEmpty(value)) {
        foreach (var @field in Config.GetIndexFields(objectTypePath)) {
          if (@field.Dependent && @field.Link == link) {
            deps["drareno:" + objectTypePath + "/" + @field.Id] = "";
          }
        }
      }
      else {
        var fields = Config.SetIndexFields(objectTypePath, link, value);
        foreach(var field in fields) {
          if (!string.IsNullOrEmpty(field.Value)) {
            deps["drareno:" + objectTypePath + "/" + field.Id] = field.Value;
          }
        }
      }
      Disconnect();

      return deps;
    }

    /// <summary>
    /// The option name is matched ignoring case. Only filter and ipsxmode (when parsed), filename,
    /// output, outputtype and formatid return true. The other options still take effect but return
    /// false.
    /// </summary>
    public override bool SetOption(string name, string value) {
      var success = false;

      switch (name.ToLower()) {
        case "filter":
          if (string.IsNullOrEmpty(value))
            break;
          success = int.TryParse(value, out _filter);
          break;
        case "imagemode":
          if (!bool.TryParse(value, out var flag))
            break;
          ImageMode = flag;
          break;
        case "target":
          if (string.IsNullOrEmpty(value))
            break;
          Target = value;
          break;
        case "promptforsettings":
          if (string.IsNullOrEmpty(value) || !bool.TryParse(value, out flag))
            break;
          PromptForSettings = flag;
          break;
        case "input":
          if (!bool.TryParse(value, out flag))
            break;
          Input = flag;
          break;
        case "overwriteexistingfiles":
          if (!bool.TryParse(value, out flag))
            break;
          OverwriteExistingFiles = flag;
          break;
        case "eliminatecounterforsingledocument":
          if (!bool.TryParse(value, out flag))
            break;
          EliminateCounterForSingleDocument = flag;
          break;
        case "delimiter":
          if (string.IsNullOrEmpty(value))
            break;
          Delimiter = value;
          break;
        case "token":
          Token = value;
          break;
        // Restores the connection defaults and clears the mappings. Setting Token to null makes
        // the next read create a new GUID.
        case "reset":
          Validated = false;
          Logged = false;
          Connected = false;
          Token = null;
          Tenant = null;
          Protocol = "ncacn_ip_tcp";
          Server = null;
          Folder = "";
          FolderId = "";
          Auth = 0;
          Port = 2266;
          Database = null;
          Username = null;
          Password = null;
          ObjectType = null;
          ObjectClass = null;
          ObjectTypePath = null;
          ObjectClassPath = null;
          FieldsMapping.Clear();
          break;
        case "ipsxmode":
          // bool.TryParse sets IpsxMode to false when the value is not a boolean.
          success = bool.TryParse(value, out IpsxMode);
          break;
        case "filename":
          Filename = new StringExpression(value);
          success = true;
          break;
        case "output":
          Output = value;
          success = true;
          break;
        case "outputtype":
          OutputType = value;
          success = true;
          break;
        case "formatid":
          FormatId = value;
          success = true;
          break;
      }

      return success;
    }
  }
}
