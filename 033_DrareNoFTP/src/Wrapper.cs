/*
 * Connects to a server over FTP, FTPS or SFTP and stores folders and uploaded files there
 * according to rule sets. Settings arrive one at a time through SetParameter, where any change
 * ends the current login, and GetParameter writes them back as configuration XML. DoLogin and
 * DoLogout dispatch on the protocol to FtpHelper. FTP and FTPS calls pass host and credentials
 * each time, while SFTP calls pass only paths and use the session opened at login. AddObject runs
 * the rules in order, and folder rules move a shared current node that later rules build under.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DrareNo.Base;
using Renci.SshNet;
using Encoding = System.Text.Encoding;
using Logger = DrareNo.Base.Logger;
using RuleSet = DrareNo.FTP.Config.RuleSet;

namespace DrareNo.FTP
{
    internal class Wrapper : Base.Wrapper
    {
        public class Context
        {
            /// <summary>
            /// Remote directory that the next rule builds under; AddObject sets it at the start of
            /// each call and folder rules move it.
            /// </summary>
            public string CurrentNode;
        }

        /// <summary>
        /// Fixed root "/" passed to every login call, used as the base of folder browsing and as
        /// the starting node for FTP and FTPS rules.
        /// </summary>
        private readonly string _path = "/";

        /// <summary>
        /// The connection settings below are filled only by SetParameter and read by login,
        /// browsing, upload and GetParameter; changing any of them logs out first.
        /// </summary>
        private Protocol _protocol;
        private string _host;
        private int _port;
        private string _hostKeyFingerprint;
        private string _username;
        private AuthenticationMode _authenticationMode;
        private string _password;
        private string _keyPath;
        private string _certificatePath;
        /// <summary>
        /// Set from presence alone: any non-null value, whatever its text, turns it on, and null
        /// turns it off.
        /// </summary>
        private bool _disableStrictHostKeyVerification;

        #region Constructor

        public Wrapper(ConfigBase config) 
            : base (config)
        {            
        }

        #endregion

        #region Public override methods

        /// <summary>
        /// Offers each label to the base class first. If the base declines, the label is matched
        /// case-insensitively, the session is logged out when the value is null or differs from the
        /// stored one, and the value is stored. Returns false only for labels that neither level
        /// knows.
        /// </summary>
        public override bool SetParameter(string label, string value)
        {
            Logger.TraceVerbose("FTP.Wrapper.SetParameter:: \"" + label + "\"");

            if (base.SetParameter(label, value))
                return true;

            if (label.Equals("protocol", StringComparison.InvariantCultureIgnoreCase))
            {
                // Convert.ToInt32 turns null into 0, so a null protocol logs out and stores
                // protocol value 0; non-numeric text throws FormatException before anything is
                // stored.
                if (value == null || Convert.ToInt32(value) != (int)_protocol)
                    DoLogout();

                _protocol = (Protocol) Convert.ToInt32(value);
                return true;
            }

            if (label.Equals("server", StringComparison.InvariantCultureIgnoreCase))
            {
                // The comparison ignores letter case, so a host that only changes case keeps the
                // login while the new text is still stored; the other string settings follow the
                // same rule.
                if (value == null || !value.Equals(_host, StringComparison.InvariantCultureIgnoreCase))
                    DoLogout();

                _host = value;
                return true;
            }

            if (label.Equals("port", StringComparison.InvariantCultureIgnoreCase))
            {
                // A null or unparsable port leaves port at 0, which always logs out, and 0 is
                // stored.
                int port = 0;

                if (value == null || !int.TryParse(value, out port) || port != _port)
                    DoLogout();

                _port = port;
                return true;
            }

            if (label.Equals("hostkeyfingerprint", StringComparison.InvariantCultureIgnoreCase))
            {
                if (value == null || !value.Equals(_hostKeyFingerprint, StringComparison.InvariantCultureIgnoreCase))
                    DoLogout();

                _hostKeyFingerprint = value;
                return true;
            }

            if (label.Equals("username", StringComparison.InvariantCultureIgnoreCase))
            {
                if (value == null || !value.Equals(_username, StringComparison.InvariantCultureIgnoreCase))
                    DoLogout();

                _username = value;
                return true;
            }

            if (label.Equals("authmode", StringComparison.InvariantCultureIgnoreCase) ||
                label.Equals("authenticationmode", StringComparison.InvariantCultureIgnoreCase))
            {
                // Same null-to-0 conversion as the protocol setting, accepted under two label
                // spellings.
                if (value == null || Convert.ToInt32(value) != (int)_authenticationMode)
                    DoLogout();

                _authenticationMode = (AuthenticationMode)Convert.ToInt32(value);
                return true;
            }
            if (label.Equals("password", StringComparison.InvariantCultureIgnoreCase))
            {
                if (value == null || !value.Equals(_password, StringComparison.InvariantCultureIgnoreCase))
                    DoLogout();

                _password = value;
                return true;
            }

            if (label.Equals("keypath", StringComparison.InvariantCultureIgnoreCase))
            {
                if (value == null || !value.Equals(_keyPath, StringComparison.InvariantCultureIgnoreCase))
                    DoLogout();

                _keyPath = value;
                return true;
            }

            if (label.Equals("certpath", StringComparison.InvariantCultureIgnoreCase))
            {
                if (value == null || !value.Equals(_certificatePath, StringComparison.InvariantCultureIgnoreCase))
                    DoLogout();

                _certificatePath = value;
                return true;
            }

            if (label.Equals("disablestricthostkeyverification", StringComparison.InvariantCultureIgnoreCase))
            {
                var disableStrictHostKeyVerification = value != null;
                if (disableStrictHostKeyVerification != _disableStrictHostKeyVerification)
                    DoLogout();

                _disableStrictHostKeyVerification = disableStrictHostKeyVerification;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Answers three kinds of label: "overwrite.&lt;type&gt;" gives the overwrite codes allowed
        /// for folder or document, "descriptor" gives the setup steps as XML and "configuration"
        /// gives the current settings as XML. Null, empty and unknown labels, including other
        /// overwrite types, give an empty string.
        /// </summary>
        public override string GetParameter(string label)
        {
            Logger.TraceVerbose("FTP.Wrapper.GetParameter:: \"" + label + "\"");

            string parameter = "";

            if (string.IsNullOrEmpty(label))
                return parameter;

            // Lowered once so the "overwrite." prefix test is case-insensitive; the later
            // comparisons ignore case anyway.
            label = label.ToLower();

            if (label.StartsWith("overwrite."))
            {
                // 10 is the length of "overwrite.", so "overwrite.folder" leaves "folder" and
                // "overwrite." alone leaves an empty string.
                string s = label.Substring(10);
                if (string.IsNullOrEmpty(s))
                    return parameter;

                // Folder and document answer the same semicolon-separated list "0;1;2".
                if (s.ToLower().Equals("folder"))
                    return
                        new StringBuilder().Append("0;")
                            .Append("1;")
                            .Append("2").ToString();

                if (s.ToLower().Equals("document"))
                    return
                        new StringBuilder().Append("0;")
                            .Append("1;")
                            .Append("2").ToString();
            }

            // The connection step names protocol, server, port, username and password;
            // fingerprint, authentication mode and key paths are not in it.
            if ("descriptor".Equals(label, StringComparison.InvariantCultureIgnoreCase))
            {
                parameter += "<descriptor>";
                parameter += "<step name=\"connection\">";
                parameter += "<parameter name=\"protocol\" type=\"protocol\"/>";
                parameter += "<parameter name=\"server\" type=\"server\"/>";
                parameter += "<parameter name=\"port\" type=\"port\"/>";
                parameter += "<parameter name=\"username\" type=\"username\"/>";
                parameter += "<parameter name=\"password\" type=\"password\"/>";
                parameter += "</step>";
                parameter += "<step name=\"objectType\" optional=\"true\"/>";
                parameter += "</descriptor>";
            }

            if ("configuration".Equals(label, StringComparison.InvariantCultureIgnoreCase))
            {
                // The password is written encrypted; the other values are placed in the XML
                // escaped.
                string encodedPassword = Crypto.Encrypt(_password);

                parameter += "<config target=\"DrareNo.FTP.dll\">";
                parameter += "<connection ";
                parameter += string.Format("protocol=\"{0}\" ", (int)_protocol);
                parameter += "server=\"" + System.Security.SecurityElement.Escape(_host) + "\" ";
                parameter += string.Format("port=\"{0}\" ", _port);
                parameter += "username=\"" + System.Security.SecurityElement.Escape(_username) + "\" ";
                parameter += "hostkeyfingerprint=\"" + System.Security.SecurityElement.Escape(_hostKeyFingerprint) + "\" ";
                parameter += string.Format("authmode=\"{0}\" ", (int)_authenticationMode);
                parameter += "keypath=\"" + System.Security.SecurityElement.Escape(_keyPath) + "\" ";
                parameter += "certpath=\"" + System.Security.SecurityElement.Escape(_certificatePath) + "\" ";
                // Written only when on, which matches SetParameter treating any present value as
                // true.
                if (_disableStrictHostKeyVerification)
                    parameter += "disablestricthostkeyverification=\"True\" ";
                // The password goes last, in encrypted form, and its quote closes the connection
                // start tag before the rule set.
                parameter += "password=\"" + encodedPassword + "\">";
                parameter += "<ruleset>";
                parameter += "<rule";
                // The single rule records the current object type and the fields serialised by
                // WriteFields.
                parameter += " type=\"" + System.Security.SecurityElement.Escape(ObjectType) + "\"";
                parameter += ">";
                parameter += WriteFields();
                parameter += "</rule>";
                parameter += "</ruleset>";
                parameter += "</connection>";
                parameter += "</config>";
            }

            return parameter;
        }

        /// <summary>
        /// Logs in for the configured protocol and returns true. Helper failures propagate as
        /// exceptions, and a protocol outside Ftp, Ftps and Sftp throws
        /// ArgumentOutOfRangeException. FTP and FTPS only check that a connection works, because
        /// their later helper calls take host and credentials again, while SFTP opens the session
        /// that later SFTP calls rely on.
        /// </summary>
        protected sealed override bool DoLogin()
        {
            switch (_protocol)
            {
                case Protocol.Ftp:
                    ConnectToFtpServer(_host, _port, _path, _username, _password);
                    break;

                case Protocol.Ftps:
                    ConnectToFtpsServer(_host, _port, _path, _username, _password);
                    break;

                case Protocol.Sftp:
                    ConnectToSftpServer(_host, _port, _hostKeyFingerprint, _disableStrictHostKeyVerification, _path, _username, _password, _keyPath);
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            return true;
        }

        private void ConnectToFtpServer(string host, int port, string path, string username, string password)
        {
            FtpHelper.CheckFtpConnection(host, port, path, username, password);
        }

        private void ConnectToFtpsServer(string host, int port, string path, string username, string password)
        {
            FtpHelper.CheckFtpsConnection(host, port, path, username, password);
        }

        /// <summary>
        /// Picks the SFTP authentication from _authenticationMode and reads _certificatePath from
        /// the field rather than a parameter. Password mode passes no keys, while key and
        /// certificate modes load one private key and pass it along with the password.
        /// </summary>
        private void ConnectToSftpServer(string host, int port, string hostKeyFingerprint, bool disableStrictHostKeyVerification, string path, string username, string password, string keyPath)
        {
            PrivateKeyFile privateKey;
            PrivateKeyFile[] privateKeys;

            switch (_authenticationMode)
            {
                case AuthenticationMode.Password:
                    FtpHelper.SftpConnect(host, port, hostKeyFingerprint, disableStrictHostKeyVerification, path, username, password, null);
                    break;

                case AuthenticationMode.Key:
                    // The password is also handed to the key loader together with the key path.
                    privateKey = FtpHelper.PrivateKeyFromFile(keyPath, password);

                    // A null result is reported as a file-not-found error.
                    if (privateKey == null)
                        throw new ICException(ErrorCode.HtmlElementNotFound, "File not found",
                                                "Private key file [" + keyPath + "] not found.");

                    privateKeys = new[] {privateKey};

                    FtpHelper.SftpConnect(host, port, hostKeyFingerprint, disableStrictHostKeyVerification, path, username, password, privateKeys);
                    break;

                case AuthenticationMode.Certificate:
                    if (string.IsNullOrEmpty(_certificatePath))
                        throw new ICException(ErrorCode.InvalidConfig, "Invalid configuration",
                                                "Certificate path is null or empty.");

                    // The path is split on both '@' and ':'. Only exactly three parts are used:
                    // the first as store and the others with their first three characters dropped,
                    // so "Store@ab=dir:ab=pw" gives store "Store", path "dir" and password "pw".
                    // Other part counts leave all three null for the lookup, and a part shorter
                    // than three characters throws.
                    String[] certParams = _certificatePath.Split('@', ':');
                    String store = null;
                    String storePath = null;
                    String storePassword = null;

                    if (certParams.Length == 3)
                    {
                        store = certParams[0];
                        storePath = certParams[1].Substring(3);
                        storePassword = certParams[2].Substring(3);
                    }

                    var certificate = FtpHelper.CertificateFromWindowsStore(store, storePath, storePassword);
                    if (certificate == null)
                        throw new ICException(ErrorCode.Internal, "Internal error",
                                                "Certificate [" + _certificatePath + "] not found.");

                    // The password is passed with the certificate to the key extraction.
                    privateKey = FtpHelper.PrivateKeyFromCertificate(certificate, password);
                    if (privateKey == null)
                        throw new ICException(ErrorCode.Internal, "Internal error",
                                                "Unable to get private key from certificate [" + _certificatePath + "].");

                    privateKeys = new[] {privateKey};
                    FtpHelper.SftpConnect(host, port, hostKeyFingerprint, disableStrictHostKeyVerification, path, username, password, privateKeys);
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Only an SFTP login holds a session to close, so FTP and FTPS do nothing here. The base
        /// logout always runs afterwards, but an unknown protocol while logged in throws before it.
        /// SetParameter calls this before storing a new protocol, so the old protocol's session is
        /// the one closed.
        /// </summary>
        protected override void DoLogout()
        {
            if (IsLogged())
            {
                switch (_protocol)
                {
                    case Protocol.Ftp:
                    case Protocol.Ftps:
                        break;

                    case Protocol.Sftp:
                        FtpHelper.SftpDisconnect();
                        break;

                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            base.DoLogout();
        }


        /// <summary>
        /// Lists folders for browsing: an empty id yields the root "/" as a single folder node, and
        /// any other id lists the directories under it, dropping "." and "..". A failed Connect
        /// gives an empty list. Directory names serve as both id and name.
        /// </summary>
        public override List<Node> GetNodes(string id)
        {
            Logger.TraceVerbose("FTP.Wrapper.GetNodes:: \"" + id + "\"");

            var nodes = new List<Node>();

            if (!Connect())
                return nodes;

            string path = _path;

            if (string.IsNullOrEmpty(id))
            {
                Node node = new Node {Id = path, Name = path, Type = "folder"};

                nodes.Add(node);
            }
            else
            {
                // Path.Combine joins the id to the root, so "docs" becomes "/docs", deeper ids get
                // the local directory separator, and an id starting with "/" is used as it is.
                path = Path.Combine(path, id);

                // With no default case, an unknown protocol returns the empty list instead of
                // throwing.
                switch (_protocol)
                {
                    case Protocol.Ftp:
                        var dirs = FtpHelper.FtpDirectories(_host, _port, path, _username, _password);
                        foreach (var dir in dirs)
                        {
                            if (".".Equals(dir) || "..".Equals(dir))
                                continue;

                            Node node = new Node { Id = dir, Name = dir, Type = "folder" };

                            nodes.Add(node);
                        }
                        break;

                    case Protocol.Ftps:
                        // FTPS listing also receives the certificate path, which the FTPS check,
                        // find and create calls do not.
                        var dirs2 = FtpHelper.FtpsDirectories(_host, _port, path, _username, _password, _certificatePath);
                        foreach (var dir in dirs2)
                        {
                            if (".".Equals(dir) || "..".Equals(dir))
                                continue;

                            Node node = new Node { Id = dir, Name = dir, Type = "folder" };

                            nodes.Add(node);
                        }
                        break;
                    
                    case Protocol.Sftp:
                        // SFTP lists through the session opened at login, so only the path is
                        // passed.
                        var dirs3 = FtpHelper.SftpDirectories(path);
                        foreach (var dir in dirs3)
                        {
                            if (".".Equals(dir) || "..".Equals(dir))
                                continue;

                            Node node = new Node { Id = dir, Name = dir, Type = "folder" };

                            nodes.Add(node);
                        }
                        break;
                }
            }
            return nodes;
        }

        /// <summary>
        /// Returns the fixed pair folder and document, the only object types AddObject accepts; a
        /// failed Connect gives an empty list.
        /// </summary>
        public override List<ObjectType> GetObjectTypes(string id)
        {
            Logger.TraceVerbose("FTP.Wrapper.ObjectTypes:: \"" + id + "\"");

            if (!Connect())
                return new List<ObjectType>();

            var objectTypes = new List<ObjectType>();

            objectTypes.Add(new ObjectType { Id = "folder", Name = "Folder" });

            objectTypes.Add(new ObjectType { Id = "document", Name = "Document" });

            return objectTypes;
        }

        /// <summary>
        /// Applies each rule of an FTP rule set in order. Folder rules create or reuse a directory
        /// and move the current node into it, document rules upload every file beneath the current
        /// node, and any other type throws. Returns true once every rule has run; a failing step
        /// throws and leaves earlier uploads in place.
        /// </summary>
        public override bool AddObject<T>(T ruleSetBase, Evaluator evaluator, Dictionary<string, string> fields, IEnumerable<string> files)
        {
            Logger.TraceVerbose("FTP.Wrapper.AddObject::");

            // Enumerates the files once, since each document rule walks the list again; a null
            // files argument throws here.
            var filelist = files as IList<string> ?? files.ToList();
            // Any rule set that is not this module's RuleSet is rejected as an internal error.
            var ruleSet = ruleSetBase as RuleSet;

            if (ruleSet == null)
                throw new ICException(ErrorCode.Internal, "Internal error",
                                        "Provided ruleset is incompatible");

            switch (_protocol)
            {
                case Protocol.Ftp:
                case Protocol.Ftps:
                    // The starting node is reset on each call: "/" for FTP and FTPS, empty for
                    // SFTP. So a first SFTP folder named "A" with no rule path gets dir "/A" while
                    // being created as name "A" under path "".
                    ruleSet.Context.CurrentNode = _path;
                    break;

                case Protocol.Sftp:
                    ruleSet.Context.CurrentNode = "";
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            foreach (var ruleBase in ruleSet.Rules)
            {
                // Each rule is cast to Config.Rule; a rule of another type throws
                // InvalidCastException.
                var rule = (Config.Rule) ruleBase;

                if (rule.ObjectType.Equals("folder", StringComparison.InvariantCultureIgnoreCase))
                {
                    CreateFolder(ruleSet, rule, evaluator, fields);
                }
                else if ("document".Equals(rule.ObjectType, StringComparison.InvariantCultureIgnoreCase))
                {
                    // Every document rule receives the same file list.
                    CreateObject(ruleSet, rule, evaluator, fields, filelist);
                }
                else
                {
                    throw new ICException(ErrorCode.InvalidAttribute, "Invalid object type",
                                            "Invalid object type '" + rule.ObjectType + "'");
                }
            }

            return true;
        }

        /// <summary>
        /// Builds the target from the current node, the evaluated rule path and the evaluated,
        /// cleaned name. It then resolves an existing folder according to rule.Overwrite, creates
        /// the folder if needed and makes it the current node.
        /// </summary>
        private void CreateFolder(RuleSet ruleSet, Config.Rule rule, Evaluator evaluator,
            Dictionary<string, string> fields)
        {
            // An empty rule name falls back to the expression "name" before evaluation against the
            // fields.
            string name = rule.Name.Length > 0 ? rule.Name : "name";

            name = evaluator.Evaluate(name, fields);
            // Each of < > : " / \ | ? * becomes an underscore, so "a/b:c" turns into "a_b_c" and a
            // name can never add path levels.
            name = name.Replace('<', '_').Replace('>', '_').Replace(':', '_').Replace('"', '_').Replace('/', '_').Replace('\\', '_').Replace('|', '_').Replace('?', '_').Replace('*', '_');

            string path = ruleSet.Context.CurrentNode;

            // Drops one trailing slash so the joins below give single separators; the root "/"
            // becomes "".
            RemoveTrailingChars("/", ref path);

            var newPath = evaluator.Evaluate(rule.Path, fields);

            RemoveLeadingChars("/", ref newPath);

            if (!string.IsNullOrEmpty(newPath))
            {
                // SFTP uses a non-empty rule path in place of the current node instead of beneath
                // it: with node "/a" and rule path "/b", FTP gives "/a/b" but SFTP gives "b".
                path = _protocol == Protocol.Sftp ? newPath : path + "/" + newPath;
            }

            RemoveTrailingChars("/", ref path);

            // Example: node "/", an empty rule path and name "Report" give "" + "/" + "Report",
            // that is "/Report".
            string dir = path + "/" + name;

            switch (_protocol)
            {
                case Protocol.Ftp:

                    // When the folder exists, Yes reuses it as the current node without creating
                    // anything, and Rename probes names from the renamer until one is free. Every
                    // other setting, Replace included, throws AlreadyExist.
                    if (FtpHelper.FindFtpDirectory(_host, _port, dir, _username, _password))
                    {
                        switch (rule.Overwrite)
                        {
                            case ConfigBase.OverWrite.Yes:
                                ruleSet.Context.CurrentNode = dir;
                                return;

                            case ConfigBase.OverWrite.Rename:
                                Renamer renamer = Renamer.Init(name);
                                do
                                {
                                    // Each candidate replaces only the last segment of dir; the
                                    // loop ends at the first name the lookup does not find.
                                    string newName = renamer.Next();
                                    dir = path + "/" + newName;
                                } while (FtpHelper.FindFtpDirectory(_host, _port, dir, _username, _password));
                                break;
                            default:
                                throw new ICException(ErrorCode.AlreadyExist, "Folder already exists",
                                                        "Folder " + name + " already exists");
                        }
                    }

                    FtpHelper.CreateFtpFolder(_host, _port, dir, _username, _password);
                    break;

                case Protocol.Ftps:

                    // FTPS repeats the FTP flow with the FTPS helpers.
                    if (FtpHelper.FindFtpsDirectory(_host, _port, dir, _username, _password))
                    {
                        switch (rule.Overwrite)
                        {
                            case ConfigBase.OverWrite.Yes:
                                ruleSet.Context.CurrentNode = dir;
                                return;

                            case ConfigBase.OverWrite.Rename:
                                var renamer = Renamer.Init(name);
                                do
                                {
                                    string newName = renamer.Next();
                                    dir = path + "/" + newName;
                                } while (FtpHelper.FindFtpsDirectory(_host, _port, dir, _username, _password));
                                break;
                            default:
                                throw new ICException(ErrorCode.AlreadyExist, "Folder already exists",
                                                        "Folder " + name + " already exists");
                        }
                    }

                    FtpHelper.CreateFtpsDirectory(_host, _port, dir, _username, _password);
                    break;

                case Protocol.Sftp:

                    // SFTP checks and creates by parent path and name separately, so Rename stores
                    // the free name and then rebuilds dir from it.
                    if (FtpHelper.FindSftp(path, name))
                    {
                        switch (rule.Overwrite)
                        {
                            case ConfigBase.OverWrite.Yes:
                                ruleSet.Context.CurrentNode = dir;
                                return;

                            case ConfigBase.OverWrite.Rename:
                                Renamer renamer = Renamer.Init(name);
                                string newName;
                                do
                                {
                                    newName = renamer.Next();
                                } while (FtpHelper.FindSftp(path, newName));
                                name = newName;
                                dir = path + "/" + name;
                                break;
                            default:
                                throw new ICException(ErrorCode.AlreadyExist, "Folder already exists",
                                                        "Folder " + name + " already exists");
                        }
                    }
                        
                    FtpHelper.CreateSftpFolder(path, name);
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Reached only after a folder was created, so the new folder becomes the node later
            // rules build under; the Yes branches set it and return earlier.
            ruleSet.Context.CurrentNode = dir;
        }

        /// <summary>
        /// Removes at most one occurrence: "//a" becomes "/a"; a null string throws.
        /// </summary>
        private void RemoveLeadingChars(string chars, ref string str)
        {
            if (str.StartsWith(chars))
                str = str.Substring(chars.Length);
        }

        /// <summary>
        /// Also removes at most one occurrence, so "a//" becomes "a/".
        /// </summary>
        private void RemoveTrailingChars(string chars, ref string str)
        {
            if (str.EndsWith(chars))
                str = str.Remove(str.Length - chars.Length);
        }

        /// <summary>
        /// Uploads every file for one document rule. For each file it sets the filename, filepath
        /// and extension variables, evaluates and cleans the name, and builds the path. It then
        /// resolves an existing file according to rule.Overwrite, uploads, and records a trace
        /// address. The current node is read but never changed.
        /// </summary>
        private void CreateObject(RuleSet ruleSet, Config.Rule rule, Evaluator evaluator, Dictionary<string, string> fields, IEnumerable<string> files)
        {
            foreach (var file in files)
            {
                // An empty rule name falls back to the expression "filename".
                string name = rule.Name.Length > 0 ? rule.Name : "filename";

                // Variables are set per file before evaluation so this file's name and path
                // expressions can use them.
                evaluator.Variables["filename"] = Path.GetFileName(file);
                evaluator.Variables["filepath"] = Path.GetFullPath(file);
                evaluator.Variables["extension"] = GetFileExtension(file);

                name = evaluator.Evaluate(name, fields);
                name = name.Replace('<', '_').Replace('>', '_').Replace(':', '_').Replace('"', '_').Replace('/', '_').Replace('\\', '_').Replace('|', '_').Replace('?', '_').Replace('*', '_');
                string path = ruleSet.Context.CurrentNode;

                var newPath = evaluator.Evaluate(rule.Path, fields);

                // Unlike CreateFolder, the rule path always nests under the current node, for SFTP
                // too, and loses one leading and one trailing slash: node "/Report" and rule path
                // "/in/" give "/Report/in".
                RemoveTrailingChars("/", ref path);
                RemoveLeadingChars("/", ref newPath);
                RemoveTrailingChars("/", ref newPath);

                if (!string.IsNullOrEmpty(newPath))
                {
                    path = path + "/" + newPath;
                }

                switch (_protocol)
                {
                    case Protocol.Ftp:
                        string sftpFile = path + "/" + name;

                        // An existing file is handled by rule.Overwrite; Replace is not among the
                        // FTP cases and throws AlreadyExist like any unlisted setting.
                        if (FtpHelper.FindFtpFile(_host, _port, sftpFile, _username, _password))
                        {
                            switch (rule.Overwrite)
                            {
                                // Yes keeps the existing file and goes on with the next one.
                                case ConfigBase.OverWrite.Yes:
                                    continue;

                                case ConfigBase.OverWrite.Rename:
                                    // Only the target path changes with each candidate; the first
                                    // name free on the server is uploaded.
                                    Renamer renamer = Renamer.Init(name);
                                    do
                                    {
                                        string newName = renamer.Next();
                                        sftpFile = path + "/" + newName;
                                    } while (FtpHelper.FindFtpFile(_host, _port, sftpFile, _username, _password));
                                    break;

                                default:
                                    throw new ICException(ErrorCode.AlreadyExist, "File already exists",
                                                            "Document " + name + " already exists");
                            }
                        }

                        FtpHelper.CreateFtpFile(file, _host, _port, sftpFile, _username, _password);

                        // The trace address escapes the remote path with Uri.EscapeUriString and
                        // is recorded only after the upload returns.
                        Config.SaveTrace(0, 0, string.Format("ftp://{0}:{1}/{2}", _host, _port, Uri.EscapeUriString(sftpFile)));
                        break;

                    case Protocol.Ftps:
                        string ftpsFile = path + "/" + name;

                        if (FtpHelper.FindFtpsFile(_host, _port, ftpsFile, _username, _password))
                        {
                            switch (rule.Overwrite)
                            {
                                case ConfigBase.OverWrite.Yes:
                                    continue;

                                case ConfigBase.OverWrite.Rename:
                                    Renamer renamer = Renamer.Init(name);
                                    do
                                    {
                                        string newName = renamer.Next();
                                        ftpsFile = path + "/" + newName;
                                    } while (FtpHelper.FindFtpsFile(_host, _port, ftpsFile, _username, _password));
                                    break;

                                default:
                                    throw new ICException(ErrorCode.AlreadyExist, "File already exists",
                                                            "Document " + name + " already exists");
                            }
                        }

                        FtpHelper.CreateFtpsFile(file, _host, _port, ftpsFile, _username, _password);

                        // FTPS uploads are traced with the ftp scheme as well.
                        Config.SaveTrace(0, 0, string.Format("ftp://{0}:{1}/{2}", _host, _port, Uri.EscapeUriString(ftpsFile)));
                        break;

                    case Protocol.Sftp:
                        if (FtpHelper.FindSftp(path, name))
                        {
                            switch (rule.Overwrite)
                            {
                                // Only SFTP handles Replace: it goes on to upload with the
                                // overwrite flag set, where FTP and FTPS would throw.
                                case ConfigBase.OverWrite.Replace:
                                    break;

                                case ConfigBase.OverWrite.Yes:
                                    continue;

                                case ConfigBase.OverWrite.Rename:
                                    Renamer renamer = Renamer.Init(name);
                                    string newName;
                                    do
                                    {
                                        newName = renamer.Next();
                                    } while (FtpHelper.FindSftp(path, newName));
                                    // The free name replaces name, so the upload and the trace use
                                    // it.
                                    name = newName;
                                    break;

                                default:
                                    throw new ICException(ErrorCode.AlreadyExist, "File already exists",
                                                            "Document " + name + " already exists");
                            }
                        }
                        FtpHelper.CreateSftpFile(file, path, name, rule.Overwrite == ConfigBase.OverWrite.Replace);

                        // The SFTP trace escapes only the file name, includes the user name and
                        // leaves out the port.
                        var dest = "sftp://" + _username + "@" + _host + "/" + path + "/" + Uri.EscapeDataString(name);

                        Config.SaveTrace(0, 0, dest);
                        break;

                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        #endregion
    }
}
