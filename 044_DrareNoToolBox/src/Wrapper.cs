/*
 * Writes incoming objects into a directory tree on a local path or UNC share, following the rules
 * of a rule set. A rule can create a folder, copy files, write text fragments as signal files,
 * start an external program, or hand the object to another connector loaded from its own
 * configuration file. SetParameter stores the server and credentials and forces a new login
 * whenever one changes. AddObject and AddSignal walk the rules in order and dispatch on each
 * rule's object type. A folder rule moves the rule set's CurrentNode into the new folder, so later
 * rules write inside it; _rename and the _outputs cache persist across calls.
 */
namespace DrareNo.ToolBox {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Diagnostics;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Net;
    using DrareNo.Base;

    class Wrapper : DrareNo.Base.Wrapper {
        /// <summary>
        /// Per-rule-set state. CurrentNode is the directory that rules without their own path write
        /// into. AddObject resets it to the server, AddSignal sets it only when it is still null,
        /// and CreateFolder moves it into each folder it creates or reuses.
        /// </summary>
        public class Context {
            public string CurrentNode;
            public Context() {
            }
        }

        #region Variables

        /// <summary>
        /// Root directory or UNC share. It is the base for GetNodes and the starting CurrentNode of
        /// every AddObject call.
        /// </summary>
        string _server;
        string _username;
        string _password;
        /// <summary>
        /// Name chosen by the most recent rename in any Create method. CreateSignal reads it back
        /// on later signals, so they append to the renamed file instead of picking yet another
        /// name.
        /// </summary>
        string _rename;
        /// <summary>
        /// Connectors loaded by GetOutput, keyed by configuration file path. The dictionary is
        /// created on first use, and each entry is reused for every later call with the same path.
        /// </summary>
        Dictionary<string, DrareNo.Api.Output> _outputs;

        #endregion

        #region Constructor

        public Wrapper(ConfigBase config)
            : base(config) {
        }
        #endregion

        /// <summary>
        /// The base class gets the label first and wins if it accepts it. For server, username and
        /// password, a null value or one that differs from the stored value, compared ignoring
        /// case, calls DoLogout first, so the next Connect logs in again. Setting "\\HOST\share"
        /// after "\\host\share" therefore keeps the session. Unknown labels return false.
        /// </summary>
        public override bool SetParameter(string label, string value) {
            Logger.TraceVerbose("Toolbox.Wrapper.SetParameter:: \"" + label + "\"");
            if (base.SetParameter(label, value)) {
                return true;
            }
            if (label.Equals("server", StringComparison.InvariantCultureIgnoreCase)) {
                if (value == null || !value.Equals(_server, StringComparison.InvariantCultureIgnoreCase)) {
                    DoLogout();
                }
                _server = value;
                return true;
            }
            if (label.Equals("username", StringComparison.InvariantCultureIgnoreCase)) {
                if (value == null || !value.Equals(_username, StringComparison.InvariantCultureIgnoreCase)) {
                    DoLogout();
                }
                _username = value;
                return true;
            }
            if (label.Equals("password", StringComparison.InvariantCultureIgnoreCase)) {
                if (value == null || !value.Equals(_password, StringComparison.InvariantCultureIgnoreCase)) {
                    DoLogout();
                }
                _password = value;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Answers three kinds of query: "overwrite.&lt;type&gt;" gives the allowed overwrite codes
        /// separated by ';', "descriptor" gives the setup steps as XML, and "configuration"
        /// serializes the current settings as a config element. Any other label yields the empty
        /// string.
        /// </summary>
        public override string GetParameter(string label) {
            Logger.TraceVerbose("Toolbox.Wrapper.GetParameter:: \"" + label + "\"");
            var s = "";

            // Return empty string on null result
            if (string.IsNullOrEmpty(label)) {
                return s;
            }

            // Overwrite
            label = label.ToLower();
            // The label was lowercased above, so "Overwrite.File" also matches. Substring(10)
            // drops the ten characters of "overwrite.", so "overwrite.file" leaves "file" and
            // returns "0;1;2;6". An unknown suffix falls through the remaining checks and returns
            // "".
            if (label.StartsWith("overwrite.")) {
                var l = label.Substring(10);
                if (string.IsNullOrEmpty(l)) {
                    return s;
                }
                if (l.ToLower().Equals("folder")) {
                    return new StringBuilder().Append("0;").Append("1;").Append("2").ToString();
                }
                if (l.ToLower().Equals("file")) {
                    return new StringBuilder().Append("0;").Append("1;").Append("2;").Append("6").ToString();
                }
                if (l.ToLower().Equals("signal")) {
                    return new StringBuilder().Append("0;").Append("1;").Append("2;").Append("6").ToString();
                }
            }

            // Descriptor
            if ("descriptor".Equals(label, StringComparison.InvariantCultureIgnoreCase)) {
                // Steps are listed in the order a setup dialog walks them: object type, connection
                // parameters, target node, then index fields.
                s += "<descriptor>";
                s += "<step name=\"objectType\"/>";
                s += "<step name=\"connection\">";
                s += "<parameter name=\"server\" type=\"url\"/>";
                s += "<parameter name=\"username\" type=\"username\"/>";
                s += "<parameter name=\"password\" type=\"password\"/>";
                s += "</step>";
                s += "<step name=\"node\"/>";
                s += "<step name=\"indexFields\"/>";
                s += "</descriptor>";
            }

            // Configuration
            if ("configuration".Equals(label, StringComparison.InvariantCultureIgnoreCase)) {
                // Only the password is passed through Crypto.Encrypt. Server, username, node, name
                // and type go through SecurityElement.Escape, so quotes and angle brackets in them
                // cannot end the XML attribute early.
                var password = Crypto.Encrypt(_password);
                s += "<config target=\"DrareNo.Toolbox.dll\">";
                s += "<connection name=\"(Default)\"";
                s += " server=\"" + System.Security.SecurityElement.Escape(_server) + "\"";
                s += " username=\"" + System.Security.SecurityElement.Escape(_username) + "\"";
                s += " password=\"" + password + "\">";
                s += "<ruleset name=\"(Default)\">";
                s += "<rule";
                if (!string.IsNullOrEmpty(Node)) {
                    s += " path=\"" + System.Security.SecurityElement.Escape(Node) + "\"";
                }
                // A name attribute is written only when ObjectName differs from the default
                // "name", compared ignoring case.
                if (!ObjectName.Equals("name", StringComparison.InvariantCultureIgnoreCase)) {
                    s += " name=\"" + System.Security.SecurityElement.Escape(ObjectName) + "\"";
                }
                if (!string.IsNullOrEmpty(ObjectType)) {
                    s += " type=\"" + System.Security.SecurityElement.Escape(ObjectType) + "\"";
                }
                if (!string.IsNullOrEmpty(Overwrite)) {
                    s += " overwrite=\"" + Overwrite + "\"";
                }
                s += ">";
                // The output of WriteFields becomes the body of the single rule element.
                s += WriteFields();
                s += "</rule>";
                s += "</ruleset>";
                s += "</connection>";
                s += "</config>";
            }

            // Return result
            return s;
        }

        /// <summary>
        /// Succeeds when _server is an existing directory. If it parses as a UNC URI, the check
        /// runs inside a NetworkConnection that is disposed right afterwards. That connection uses
        /// the stored username and password when a username is set. Otherwise it tries default
        /// credentials, then default network credentials if that throws. Other absolute URIs, such
        /// as a drive path, only check Directory.Exists.
        /// </summary>
        protected sealed override bool DoLogin() {
            try {
                var uri = new Uri(_server);
                if (uri.IsUnc) {
                    if (!string.IsNullOrEmpty(_username)) {
                        using (new NetworkConnection(_server, _username, _password)) {
                            return Directory.Exists(_server);
                        }
                    }
                    try {
                        using (new NetworkConnection(_server, CredentialCache.DefaultCredentials)) {
                            return Directory.Exists(_server);
                        }
                    }
                    catch(Exception) {
                        using (new NetworkConnection(_server, CredentialCache.DefaultNetworkCredentials)) {
                            return Directory.Exists(_server);
                        }
                    }
                }
                return Directory.Exists(_server);
            }
            catch (UriFormatException) {
                if (Directory.Exists(_server)) {
                    return true;
                }
                throw new ICException(ErrorCode.InvalidURL,
                                       "Invalid URL",
                                       "Directory doesn't exist");
            }
        }

        /// <summary>
        /// Returns only the immediate subdirectories of the server, or of the server combined with
        /// id. Each one becomes a folder node whose Id and Name are both the directory's own name.
        /// A failed Connect gives an empty list; a missing directory makes GetDirectories throw.
        /// </summary>
        public override List<Node> GetNodes(string id) {
            Logger.TraceVerbose("Toolbox.Wrapper.GetNodes:: \"" + id + "\"");
            var nodes = new List<Node>();
            if (!Connect()) {
                return nodes;
            }
            var path = _server;
            if (!string.IsNullOrEmpty(id)) {
                path = Path.Combine(path, id);
            }
            var directoryInfo = new DirectoryInfo(path);
            var directories = directoryInfo.GetDirectories();
            foreach (var directory in directories) {
                var node = new Node {
                    Id = directory.Name,
                    Name = directory.Name,
                    Type = "folder"
                };
                nodes.Add(node);
            }
            return nodes;
        }

        /// <summary>
        /// The list is fixed and does not depend on id. Rules may also use the types "command" and
        /// "connector", which AddObject and AddSignal handle but which are not offered here.
        /// </summary>
        public override List<ObjectType> GetObjectTypes(string id) {
            Logger.TraceVerbose("Toolbox.Wrapper.GetObjectTypes:: \"" + id + "\"");
            if (!Connect()) {
                return new List<ObjectType>();
            }
            var objectTypes = new List<ObjectType>();            
            objectTypes.Add(new ObjectType {
                Id = "folder",
                Name = "folder"
            }); 
            objectTypes.Add(new ObjectType {
                Id = "file",
                Name = "file"
            });
            objectTypes.Add(new ObjectType {
                Id = "signal",
                Name = "(signal)"
            });
            return objectTypes;
        }

        #region Services

        /// <summary>
        /// Runs only signal, command and connector rules and silently skips any other type. A
        /// failing signal or command rule sets the result to false, but the loop continues. A
        /// connector rule's return value replaces the running result. Exceptions from CreateSignal,
        /// such as AlreadyExists, are not caught and end the call.
        /// </summary>
        public override bool AddSignal<T>(T ruleSetBase, DrareNo.Base.Evaluator evaluator, Dictionary<string, string> fields) {
            Logger.TraceVerbose("Toolbox.Wrapper.AddSignal::");
            var result = true;
            var ruleSet = ruleSetBase as Config.RuleSet;
            if (ruleSet == null) {
                throw new ICException(ErrorCode.Internal, "Internal error", "Provided ruleset is incompatible");
            }
            // CurrentNode is kept when set, so a folder reached by an earlier AddObject on the
            // same rule set stays the target for signals.
            if (ruleSet.Context.CurrentNode == null) {
                ruleSet.Context.CurrentNode = _server;
            }
            foreach (Config.Rule rule in ruleSet.Rules) {
                Config.Debug("Wrapper.AddSignal(): running '" + rule.ObjectType + "' rule", null);

                // Signal
                if (rule.ObjectType.Equals("signal")) {
                    if (!CreateSignal(ruleSet, rule, evaluator, fields)) {
                        result = false;
                    }
                }

                // Command
                else if (rule.ObjectType.Equals("command")) {
                    try {
                        ExecuteCommand(rule, evaluator, fields);
                    }
                    catch (Exception e) {
                        Logger.TraceException(e);
                        result = false;
                    }
                }

                // Call connector
                else if (rule.ObjectType.Equals("connector")) {
                    try {
                        result = CallConnector(true, rule, evaluator, fields, null);
                    }
                    catch (Exception e) {
                        Logger.TraceException(e);
                        result = false;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Rules run in configuration order, so a folder rule placed before a file rule makes the
        /// file land in the new folder. Most branches overwrite the result, so it reflects the last
        /// rule that completed. A command or connector rule that throws is logged and leaves the
        /// previous result. An unknown object type throws and stops the remaining rules.
        /// </summary>
        public override bool AddObject<T>(T ruleSetBase, DrareNo.Base.Evaluator evaluator, Dictionary<string, string> fields, IEnumerable<string> files) {
            Logger.TraceVerbose("Toolbox.Wrapper.AddObject::");
            var result = false;
            // The files are materialized once because several rules may enumerate them.
            var fileList = files as IList<string> ?? files.ToList();
            var ruleSet = ruleSetBase as Config.RuleSet;
            if (ruleSet == null) {
                throw new ICException(ErrorCode.Internal, "Internal error", "Provided ruleset is incompatible");
            }
            // Unlike AddSignal, each object starts again at the server root.
            ruleSet.Context.CurrentNode = _server;
            Config.Debug("Wrapper.AddObject(): ruleSet.Context.CurrentNode == '" + ruleSet.Context.CurrentNode + "'", null);
            foreach (Config.Rule rule in ruleSet.Rules) {
                Config.Debug("Wrapper.AddObject(): running rule '" + rule.ObjectType + "'", null);

                // Command
                if (rule.ObjectType.Equals("command")) {
                    try {
                        ExecuteCommand(rule, evaluator, fields);
                        result = true;
                    }
                    catch (Exception e) {
                        Logger.TraceException(e);
                    }
                }

                // Call connector
                else if (rule.ObjectType.Equals("connector")) {
                    try {
                        result = CallConnector(false, rule, evaluator, fields, fileList);
                    }
                    catch (Exception e) {
                        Logger.TraceException(e);
                    }
                }

                // Signal
                else if (rule.ObjectType.Equals("signal")) {
                    // The variables are copied with a case-insensitive comparer and restored at
                    // the end of this branch, so signal, filename, filepath and extension set here
                    // do not leak into later rules. With two files this branch makes three
                    // CreateSignal calls: one "AddObject", then one "AddFile" per file.
                    var variables = new Dictionary<string, object>(evaluator.Variables, StringComparer.OrdinalIgnoreCase);
                    evaluator.Variables["signal"] = "AddObject";
                    CreateSignal(ruleSet, rule, evaluator, fields);
                    foreach (var file in fileList) {
                        evaluator.Variables["signal"] = "AddFile";
                        evaluator.Variables["filename"] = Path.GetFileName(file);
                        evaluator.Variables["filepath"] = Path.GetFullPath(file);
                        evaluator.Variables["extension"] = GetFileExtension(file);
                        CreateSignal(ruleSet, rule, evaluator, fields);
                    }
                    evaluator.Variables = variables;
                    result = true;
                }

                // Folder
                else if (rule.ObjectType.Equals("folder")) {
                    result = CreateFolder(ruleSet, rule, evaluator, fields);
                }

                // File
                else if (rule.ObjectType.Equals("file")) {
                    result = CreateObject(ruleSet, rule, evaluator, fields, fileList);
                }
                else {
                    throw new ICException(ErrorCode.InvalidObjectType,
                                           "Invalid object type",
                                           "Invalid object type '" + rule.ObjectType + "'");
                }
            }
            return result;
        }

        /// <summary>
        /// The rule's Path is evaluated as a directory and its Name as the program, and the two are
        /// joined with Path.Combine. When both evaluate to empty, the combined path is empty and
        /// nothing runs. Synchronous rules wait for the program's output; the others return once a
        /// thread has started.
        /// </summary>
        static void ExecuteCommand(Config.Rule rule, DrareNo.Base.Evaluator evaluator, Dictionary<string, string> fields) {
            var filename = evaluator.Evaluate(rule.Path ?? "", fields);
            var command = evaluator.Evaluate(rule.Name ?? "", fields);
            var path = Path.Combine(filename, command);
            // The program starts without a shell; each ${...} value has its quotes (and the backslashes before them
            // or at its end) escaped, so that it cannot end or open a quoted argument.
            var args = Parser.Evaluate(rule.Command ?? "", evaluator, fields,
                value => Regex.Replace(Regex.Replace(value, @"(\\*)""", @"$1$1\"""), @"(\\+)$", "$1$1"));
            if (string.IsNullOrEmpty(path)) {
                return;
            }
            if (rule.Synchronous) {
                ExecuteCommandSync(new[] { path, args });
            }
            else {
                ExecuteCommandAsync(new[] { path, args });
            }
        }

        /// <summary>
        /// Takes object so it can serve as a thread start routine; it expects a two-element string
        /// array of program and argument line. ReadToEnd blocks until the program closes its
        /// standard output, and the output is then logged verbosely. Exceptions from Start
        /// propagate to the caller.
        /// </summary>
        private static void ExecuteCommandSync(object command) {
            var line = (string[])command;
            var procStartInfo = new ProcessStartInfo(line[0], line[1]) {
                RedirectStandardOutput = true,
                UseShellExecute = false,
                CreateNoWindow = true
            };
            var proc = new Process {
                StartInfo = procStartInfo
            };
            proc.Start();
            var result = proc.StandardOutput.ReadToEnd();
            Logger.TraceVerbose(result);
        }

        /// <summary>
        /// The thread is a background thread, so it does not keep the host process alive at exit.
        /// The caller returns as soon as the thread starts, without waiting for the program.
        /// </summary>
        private static void ExecuteCommandAsync(string[] command) {
            var thread = new Thread(ExecuteCommandSync) {
                IsBackground = true,
                Priority = ThreadPriority.AboveNormal
            };
            thread.Start(command);
        }

        /// <summary>
        /// The current "signal" variable, such as "AddObject" or "AddFile", selects a fragment from
        /// rule.Fragments. A missing fragment, an empty one, or one that evaluates to empty returns
        /// true without writing. The name defaults to the literal "name" before evaluation. If
        /// evaluating the rule's path throws, the error is logged and CurrentNode is used. The
        /// directory is created when missing.
        /// </summary>
        bool CreateSignal(Config.RuleSet ruleSet, Config.Rule rule, DrareNo.Base.Evaluator evaluator, Dictionary<string, string> fields) {
            var signal = (string)evaluator.Variables["signal"];
            Config.Debug("Wrapper.CreateSignal(): " + signal, null);
            if (!rule.Fragments.ContainsKey(signal)) {
                return true;
            }

            // Compute content
            var content = rule.Fragments[signal];
            if (string.IsNullOrEmpty(content)) {
                return true;
            }
            content = Parser.Evaluate(content, evaluator, fields);
            if (string.IsNullOrEmpty(content)) {
                return true;
            }

            // Compute name
            var name = rule.Name.Length > 0 ? rule.Name : "name";
            name = evaluator.Evaluate(name, fields);

            // Compute path
            var path = ruleSet.Context.CurrentNode;
            if (!string.IsNullOrEmpty(rule.Path)) {
                try {
                    path = evaluator.Evaluate(rule.Path, fields);
                }
                catch (Exception e) {
                    Logger.TraceException(e);
                }
            }
            if (!Directory.Exists(path)) {
                Directory.CreateDirectory(path);
            }

            // Create
            var filename = Path.Combine(path, name);
            // Decides whether StreamWriter appends or truncates. An existing file under any mode
            // not handled below is truncated.
            var append = false;
            if (File.Exists(filename)) {
                if (rule.Overwrite == ConfigBase.OverWrite.OverWriteException) {
                    throw new ICException(ErrorCode.AlreadyExists,
                                           "File already exists",
                                           "File already exists: " + name + " -> Cannot be created");
                }
                if (rule.Overwrite == ConfigBase.OverWrite.OverWriteIgnore) {
                    Config.Debug("File already exists: " + name + " -> Creation ignored", null);
                    return true;
                }
                if (rule.Overwrite == ConfigBase.OverWrite.OverWriteRename) {
                    // Change filename
                    if (signal.Equals(rule.On, StringComparison.InvariantCultureIgnoreCase)) { // First signal picks a new name, later ones reuse it
                        Config.Debug("File already exists: " + name + " -> Rename", null);
                        var renamer = Renamer.Init(name);
                        do {
                            _rename = renamer.Next();
                            filename = Path.Combine(path, _rename);
                        } while (File.Exists(filename));
                    }
                    else  {
                        append = true;
                        filename = Path.Combine(path, _rename ?? name);
                    }
                }
                if (rule.Overwrite == ConfigBase.OverWrite.OverWriteUpdate) {
                    Config.Debug("File already exists: " + name + " -> Update", null);
                    append = true;
                }
                if (rule.Overwrite == ConfigBase.OverWrite.OverWriteReplace) {
                    Config.Debug("File already exists: " + name + " -> Replace", null);
                    // Only the On signal truncates; every other signal appends. With On =
                    // "AddObject" and two files, the file ends up holding the AddObject fragment
                    // followed by both AddFile fragments.
                    append = !signal.Equals(rule.On, StringComparison.InvariantCultureIgnoreCase);
                }
            }
            Config.Debug("Wrapper.CreateSignal(): writing " + content + " to " + filename, null);
            // When both credentials are set, a NetworkConnection to the root of the target stays
            // open for the write; for \\host\share\a\b.txt that root is \\host\share.
            if (string.IsNullOrEmpty(_username) || string.IsNullOrEmpty(_password)) {
                using (var streamWriter = new StreamWriter(filename, append)) {
                    streamWriter.Write(content);
                }
            }
            else {
                using (new NetworkConnection(Path.GetPathRoot(filename), _username, _password)) {
                    using (var streamWriter = new StreamWriter(filename, append)) {
                        streamWriter.Write(content);
                    }
                }
            }

            // Result
            return true;
        }

        /// <summary>
        /// Builds the folder from the evaluated name under either the evaluated rule path or
        /// CurrentNode. It then moves CurrentNode into the folder that was created or kept, so the
        /// following rules write inside it. An existing folder under the Update or Replace mode is
        /// simply reused, since CreateDirectory does nothing for an existing directory. With
        /// credentials, the existence check and creation both run inside a NetworkConnection to the
        /// path root.
        /// </summary>
        bool CreateFolder(Config.RuleSet ruleSet, Config.Rule rule, DrareNo.Base.Evaluator evaluator, Dictionary<string, string> fields) {
            // Compute name
            var name = rule.Name.Length > 0 ? rule.Name : "name";
            name = evaluator.Evaluate(name, fields);

            // Compute path
            var path = ruleSet.Context.CurrentNode;
            if (!string.IsNullOrEmpty(rule.Path)) {
                path = evaluator.Evaluate(rule.Path, fields);
            }
            var filename = Path.Combine(path, name);

            if (string.IsNullOrEmpty(_username) || string.IsNullOrEmpty(_password)) {     
                if (Directory.Exists(filename)) {
                    if (rule.Overwrite == ConfigBase.OverWrite.OverWriteException) {
                        throw new ICException(ErrorCode.AlreadyExists,
                                               "Folder already exists",
                                               "Folder already exists: " + filename + " -> Cannot be created");
                    }
                    if (rule.Overwrite == ConfigBase.OverWrite.OverWriteIgnore) {
                        Config.Debug("Folder already exists: " + filename + " -> Creation ignored", null);
                        ruleSet.Context.CurrentNode = filename;
                        return true;
                    }
                    if (rule.Overwrite == ConfigBase.OverWrite.OverWriteRename) {
                        Config.Debug("Folder already exists: " + filename + " -> Rename", null);
                        var renamer = Renamer.Init(name);
                        do {
                            _rename = renamer.Next();
                            filename = Path.Combine(path, _rename);
                        } while (Directory.Exists(filename));
                    }
                }
                Config.Debug("Wrapper.CreateFolder(): path == " + filename, null);
                Directory.CreateDirectory(filename);
            }
            else {
                using (new NetworkConnection(Path.GetPathRoot(filename), _username, _password)) {
                    if (Directory.Exists(filename)) {
                        if (rule.Overwrite == ConfigBase.OverWrite.OverWriteException) {
                            throw new ICException(ErrorCode.AlreadyExists,
                                                   "Folder already exists",
                                                   "Folder already exists: " + filename + " -> Cannot be created");
                        }
                        if (rule.Overwrite == ConfigBase.OverWrite.OverWriteIgnore) {
                            Config.Debug("Folder already exists: " + filename + " -> Creation ignored", null);
                            ruleSet.Context.CurrentNode = filename;
                            return true;
                        }
                        if (rule.Overwrite == ConfigBase.OverWrite.OverWriteRename) {
                            Config.Debug("Folder already exists: " + filename + " -> Rename", null);
                            var renamer = Renamer.Init(name);
                            do {
                                _rename = renamer.Next();
                                filename = Path.Combine(path, _rename);
                            } while (Directory.Exists(filename));
                        }
                    }
                    Config.Debug("Wrapper.CreateFolder(): path == " + filename, null);

                    // Create
                    Directory.CreateDirectory(filename);
                }
            }

            // Store current folder
            ruleSet.Context.CurrentNode = filename;

            // Result
            return true;
        }

        /// <summary>
        /// For each file, filename, filepath and extension are set before the name is evaluated, so
        /// the name can depend on the file. Ignore skips only that file. The copy may overwrite
        /// only under Replace, so an existing target under another mode such as Update makes
        /// File.Copy throw. The method returns true unless something throws.
        /// </summary>
        bool CreateObject(Config.RuleSet ruleSet, Config.Rule rule, DrareNo.Base.Evaluator evaluator, Dictionary<string, string> fields, IEnumerable<string> files) {            
            foreach (string file in files) {
                // Compute name
                var name = rule.Name.Length > 0 ? rule.Name : "name";
                evaluator.Variables["filename"] = Path.GetFileName(file);
                evaluator.Variables["filepath"] = Path.GetFullPath(file);
                evaluator.Variables["extension"] = GetFileExtension(file);
                name = evaluator.Evaluate(name, fields);

                // Compute path
                var path = ruleSet.Context.CurrentNode;
                if (!string.IsNullOrEmpty(rule.Path)) {
                    path = evaluator.Evaluate(rule.Path, fields);
                }
                if (!Directory.Exists(path)) {
                    Directory.CreateDirectory(path);
                }
                var filename = Path.Combine(path, name);
                if (File.Exists(filename)) {
                    if (rule.Overwrite == ConfigBase.OverWrite.OverWriteException) {
                        throw new ICException(ErrorCode.AlreadyExists,
                                               "File already exists",
                                               "File already exists: " + name + " -> Cannot be created");
                    }
                    if (rule.Overwrite == ConfigBase.OverWrite.OverWriteIgnore) {
                        Config.Debug("File already exists: " + name + " -> Creation ignored", null);
                        continue;
                    }
                    if (rule.Overwrite == ConfigBase.OverWrite.OverWriteRename) {
                        Config.Debug("File already exists: " + name + " -> Rename", null);
                        var renamer = Renamer.Init(name);
                        do {
                            _rename = renamer.Next();
                            filename = Path.Combine(path, _rename);
                        } while (File.Exists(filename));
                    }
                }
                Config.Debug("Wrapper.CreateObject(): path == " + filename, null);
                if (string.IsNullOrEmpty(_username) || string.IsNullOrEmpty(_password)) {
                    File.Copy(file, filename, rule.Overwrite == ConfigBase.OverWrite.OverWriteReplace);
                }
                else {
                    using (new NetworkConnection(Path.GetPathRoot(filename), _username, _password)) {
                        File.Copy(file, filename, rule.Overwrite == ConfigBase.OverWrite.OverWriteReplace);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Loads the connector described by a configuration file and caches it by path. The result
        /// is null when the file is missing, when the XML cannot be read (the error is logged), or
        /// when no config element has a target attribute. A cached entry is returned before the
        /// file is read again.
        /// </summary>
        DrareNo.Api.Output GetOutput(string path) {
            if (!File.Exists(path)) {
                return null;
            }

            if (_outputs == null) {
                _outputs = new Dictionary<string, DrareNo.Api.Output>();
            }
            if (_outputs.ContainsKey(path)) {
                return _outputs[path];
            }

            // Search for target path
            string target = null;
            try {
                // Fragment conformance allows several root elements. When more than one config
                // element appears, the last one's target wins.
                var settings = new System.Xml.XmlReaderSettings { ConformanceLevel = System.Xml.ConformanceLevel.Fragment, IgnoreWhitespace = true, IgnoreComments = true };
                var reader = System.Xml.XmlReader.Create(path, settings);
                while (reader.Read()) {
                    if (reader.NodeType == System.Xml.XmlNodeType.Element && string.Compare(reader.Name, "config", StringComparison.OrdinalIgnoreCase) == 0) {
                        target = reader.GetAttribute("target");
                    }
                }
                reader.Close();
            }
            catch(Exception e) {
                Logger.TraceException(e);
            }
            if (target == null) {
                return null;
            }

            // Create API and call Load method
            var output = new DrareNo.Api.Output();
            if (!string.IsNullOrEmpty(Config.BaseDirectory)) {
                output.SetParameter("baseDirectory", Config.BaseDirectory);
            }
            // The target is the assembly name a configuration carries, as "DrareNo.Toolbox.dll"
            // does in GetParameter. Load receives it, and Initialize receives the file path.
            output.Load(target);
            output.Initialize(path, "", "");
            _outputs.Add(path, output);
            
            // Exit
            return output;
        }

        /// <summary>
        /// The rule's Path is evaluated to the configuration file of the connector to call. All
        /// fields are copied onto that connector. Object type and name come from the evaluator
        /// variables "type" and "name". AddSignal or AddObject is called depending on the signal
        /// flag, and only AddObject receives the files. The result is false when no connector could
        /// be loaded.
        /// </summary>
        bool CallConnector(bool signal, Config.Rule rule, DrareNo.Base.Evaluator evaluator, Dictionary<string, string> fields, IEnumerable<string> files) {
            var path = evaluator.Evaluate(rule.Path ?? "", fields);
            var output = GetOutput(path);
            if (output != null) {
                // Set fields
                foreach (var key in fields.Keys) {
                    output.SetField(key, fields[key]);
                }

                // Seek for object type and object name
                var type = (string)evaluator.Variables["type"];
                var name = (string)evaluator.Variables["name"];
                if (!signal) {
                    return output.AddObject(type, name, files);
                }
                return output.AddSignal(type, name);
            }
            return false;
        }

        #endregion
    }
}
