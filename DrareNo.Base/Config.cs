using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace DrareNo.Base
{
    /// <summary>A rule field: the target field's label and the expression that gives its value.</summary>
    public class Field
    {
        public string Label { get; set; }
        public string Value { get; set; }

        public Field(string label, string value)
        {
            Label = label;
            Value = value;
        }

        public override string ToString() => Label;
    }

    /// <summary>A document/batch type of the host with the fields it offers (AddField, or the DlgTypes dialog).</summary>
    public class Type
    {
        public string Name { get; set; }
        public List<Field> Fields { get; } = new List<Field>();

        public Type(string name)
        {
            Name = name;
        }

        public override string ToString() => Name;
    }

    /// <summary>A named event whose text a rule can carry (StartBatch, AddObject...).</summary>
    public class Fragment
    {
        public string Label { get; set; }

        public Fragment(string label)
        {
            Label = label;
        }

        public override string ToString() => Label;
    }

    /// <summary>What every configuration offers the dialogs: the host's types and whether a user is present.</summary>
    public class Config
    {
        public List<Type> Types { get; } = new List<Type>();
        public bool IsInteractive { get; set; }
    }

    /// <summary>
    /// The root of a connector configuration: connections, each with its target wrapper and its rule
    /// sets of rules. Read from and written to the configuration file:
    /// <code>
    /// &lt;config target="DrareNo.X.dll"&gt;
    ///   &lt;option name="formatId"&gt;value&lt;/option&gt;
    ///   &lt;type name="Invoice"&gt;&lt;field label="Number"/&gt;&lt;/type&gt;
    ///   &lt;connection name="(Default)" server="..."&gt;
    ///     &lt;ruleset name="(Default)" type="Invoice"&gt;
    ///       &lt;rule path="..." name="..."&gt;&lt;field label="Title"&gt;expression&lt;/field&gt;&lt;fragment label="StartBatch"&gt;text&lt;/fragment&gt;&lt;/rule&gt;
    ///     &lt;/ruleset&gt;
    ///   &lt;/connection&gt;
    /// &lt;/config&gt;
    /// </code>
    /// Attributes other than name and type are the connector's own (its connection and rule
    /// attribute lists), read and written through SetAttribute/GetAttribute.
    /// </summary>
    public abstract class ConfigBase : Config
    {
        /// <summary>
        /// Overwrite policies. A rule stores its policy as the number, so a name used by a
        /// connector's configuration as "0".."5" carries that number; the other names have numbers
        /// of their own. The upper-case and OverWrite* names are other spellings of the same policies.
        /// </summary>
        public enum OverWrite
        {
            Never = 0, False = 0, None = 0, N = 0, ExcludeTypeAndQuery = 0,
            Always = 1, True = 1, Y = 1, Overwrite = 1, AllVersions = 1, Replace = 1,
            Newer = 2, Unless = 2, Append = 2, O = 2, AllowDuplicate = 2, FirstVersionOnly = 2,
            Changes = 3, IfNewer = 3, Unique = 3, D = 3, AllowDuplicateOverwriteSameType = 3, Increment = 3, Older = 3,
            Larger = 4,
            Smaller = 5, OverwriteSameType = 5,
            Ignore = 10, Rename, Version, Update, Fail, Yes, No, content, IfExists, NewOnly,
            NEVER = Never, IGNORE = Ignore, RENAME = Rename, UPDATE = Update,
            OverWriteException = Never, OverWriteIgnore = Ignore, OverWriteRename = Rename, OverWriteReplace = Replace, OverWriteUpdate = Update
        }

        readonly List<string> _log = new List<string>();
        string _logFile;
        string _traceFile;

        public string Name { get; }
        public string Title { get; }
        public List<string> ConnectionAttrs { get; }
        public List<string> RuleAttrs { get; }
        public List<ConnectionBase> Connections { get; } = new List<ConnectionBase>();
        public List<Fragment> Fragments { get; } = new List<Fragment>();

        /// <summary>Settings of the whole configuration (&lt;option name="..."&gt;value&lt;/option&gt;).</summary>
        public Dictionary<string, string> Options { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public string FileName { get; set; }
        public string BaseDirectory { get; set; }
        public bool UnitTest { get; set; }

        /// <summary>The framework's own parameters (unitTest, interactive, baseDirectory); false for any other.</summary>
        public bool SetParameter(string label, string value)
        {
            switch ((label ?? "").ToLowerInvariant())
            {
                case "unittest":
                    UnitTest = Tools.CreateLogical(value);
                    return true;
                case "interactive":
                    IsInteractive = Tools.CreateLogical(value);
                    return true;
                case "basedirectory":
                    BaseDirectory = value;
                    return true;
            }
            return false;
        }

        /// <summary>The configuration file's text as last read or written.</summary>
        public string ConfigurationXml { get; private set; }

        protected ConfigBase(string name, string title, List<string> connectionAttrs, List<string> ruleAttrs)
        {
            Name = name;
            Title = title;
            ConnectionAttrs = connectionAttrs ?? new List<string>();
            RuleAttrs = ruleAttrs ?? new List<string>();
        }

        protected abstract ConnectionBase CreateConnection(ConfigBase config);

        #region Licence

        /// <summary>The connector's licence check: true only for the software key issued for this machine.</summary>
        public virtual bool CheckSoftwareKey(string key)
        {
            return false;
        }

        /// <summary>
        /// A number that identifies this machine: a hash of the machine name and the first network
        /// adapter's physical address.
        /// </summary>
        public uint GetHardwareKey()
        {
            var text = Environment.MachineName.ToUpperInvariant();
            try
            {
                var nic = NetworkInterface.GetAllNetworkInterfaces()
                    .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                    .Select(n => n.GetPhysicalAddress().ToString())
                    .Where(a => !String.IsNullOrEmpty(a))
                    .OrderBy(a => a, StringComparer.Ordinal)
                    .FirstOrDefault();
                text += nic;
            }
            catch (NetworkInformationException)
            {
            }
            uint hash = 2166136261;
            foreach (var c in Encoding.UTF8.GetBytes(text))
                hash = (hash ^ c) * 16777619;
            return hash;
        }

        public static uint Lrotl(uint value, int shift)
        {
            shift &= 31;
            return (value << shift) | (value >> (32 - shift));
        }

        public static uint Lrotr(uint value, int shift)
        {
            shift &= 31;
            return (value >> shift) | (value << (32 - shift));
        }

        #endregion

        #region Log and trace

        /// <summary>Where Debug/Warn/Err lines go (besides the Logger) and where SaveTrace records created objects.</summary>
        public void SetLogFiles(string logFile, string traceFile)
        {
            _logFile = String.IsNullOrEmpty(logFile) ? null : logFile;
            _traceFile = String.IsNullOrEmpty(traceFile) ? null : traceFile;
        }

        public ErrorMessage LastError { get; set; }

        void Log(DrareNo.ErrorLevel level, string text)
        {
            var line = String.Format("{0:yyyy-MM-dd HH:mm:ss} {1}: {2}", DateTime.Now, level, text);
            lock (_log)
            {
                _log.Add(line);
                if (_logFile != null)
                {
                    try
                    {
                        File.AppendAllText(_logFile, line + Environment.NewLine);
                    }
                    catch (IOException exception)
                    {
                        Logger.TraceException(exception);
                    }
                }
            }
            Logger.TraceVerbose(line);
        }

        public List<string> GetLog()
        {
            lock (_log)
                return new List<string>(_log);
        }

        public void Debug(string text)
        {
            Log(ErrorLevel.Info, text);
        }

        public void Debug(string text, Exception exception)
        {
            Log(ErrorLevel.Info, exception == null ? text : text + ": " + exception.Message);
        }

        public void Debug(ErrorCode code, string title, string text, Exception exception)
        {
            Log(ErrorLevel.Info, Describe(code, title, text, exception));
        }

        public void Warn(string text)
        {
            Log(ErrorLevel.Warning, text);
        }

        public void Warn(ErrorCode code, string title, Exception exception)
        {
            Warn(code, title, exception?.Message, exception);
        }

        public void Warn(ErrorCode code, string title, string text, Exception exception = null)
        {
            Log(ErrorLevel.Warning, Describe(code, title, text, exception));
        }

        public void Err(ErrorCode code, string title, Exception exception)
        {
            Err(code, title, exception?.Message, exception);
        }

        /// <summary>Logs the error and keeps it as the last error the host reads.</summary>
        public void Err(ErrorCode code, string title, string text, Exception exception = null)
        {
            LastError = new ErrorMessage(ErrorLevel.Error, code, title, text ?? exception?.Message);
            Log(ErrorLevel.Error, Describe(code, title, text, exception));
        }

        static string Describe(ErrorCode code, string title, string text, Exception exception)
        {
            var s = String.Format("{0}: {1}", code, title);
            if (!String.IsNullOrEmpty(text))
                s += " - " + text;
            if (exception != null)
                s += " (" + exception.Message + ")";
            return s;
        }

        /// <summary>Shows the log of this session in a window.</summary>
        public void DisplayLog()
        {
            using (var form = new Form { Text = Title + " - Log", Width = 640, Height = 400, StartPosition = FormStartPosition.CenterScreen })
            {
                form.Controls.Add(new TextBox
                {
                    Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill,
                    Text = String.Join(Environment.NewLine, GetLog())
                });
                form.ShowDialog();
            }
        }

        /// <summary>Records that a rule has created an object (one line "ruleSet;rule;value" in the trace file).</summary>
        public void SaveTrace(int ruleSetId, int ruleId, string value = null)
        {
            var line = String.Format("{0};{1};{2}", ruleSetId, ruleId, value ?? "");
            lock (_log)
            {
                _traces.Add(line);
                if (_traceFile != null)
                    File.AppendAllText(_traceFile, line + Environment.NewLine);
            }
        }

        readonly List<string> _traces = new List<string>();

        /// <summary>True when the rule has already created this object (this session or the trace file of an earlier run).</summary>
        public bool FindTrace(int ruleSetId, int ruleId, string value = null)
        {
            var prefix = String.Format("{0};{1};", ruleSetId, ruleId);
            var line = prefix + (value ?? "");
            lock (_log)
            {
                var lines = _traceFile != null && File.Exists(_traceFile) ? File.ReadAllLines(_traceFile).Concat(_traces) : _traces;
                return value == null ? lines.Any(l => l.StartsWith(prefix)) : lines.Contains(line);
            }
        }

        #endregion

        #region Configuration file

        /// <summary>Reads the configuration file; types, connections, rule sets and rules replace the current ones.</summary>
        public bool Load(string path)
        {
            var xml = new XmlDocument();
            xml.Load(path);
            FileName = path;
            Read(xml.DocumentElement);
            return true;
        }

        public void Read(XmlElement root)
        {
            if (root == null || !root.Name.Equals("config", StringComparison.OrdinalIgnoreCase))
                throw new ICException(ErrorCode.InvalidConfiguration, "Invalid configuration", "The root element must be <config>");
            ConfigurationXml = root.OuterXml;
            Types.Clear();
            Connections.Clear();
            Options.Clear();
            foreach (var option in root.ChildNodes.OfType<XmlElement>().Where(e => e.Name == "option"))
                Options[option.GetAttribute("name")] = option.InnerText;
            foreach (var type in root.ChildNodes.OfType<XmlElement>().Where(e => e.Name == "type"))
            {
                var t = new Type(type.GetAttribute("name"));
                foreach (var field in type.ChildNodes.OfType<XmlElement>().Where(e => e.Name == "field"))
                    t.Fields.Add(new Field(field.GetAttribute("label"), field.InnerText));
                Types.Add(t);
            }
            foreach (var element in root.ChildNodes.OfType<XmlElement>().Where(e => e.Name == "connection"))
            {
                var connection = CreateConnection(this);
                connection.Read(element);
                Connections.Add(connection);
            }
        }

        /// <summary>The configuration as XML text (what WriteConfig stores).</summary>
        public string GetConfiguration()
        {
            var sb = new StringBuilder();
            using (var writer = XmlWriter.Create(sb, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
            {
                writer.WriteStartElement("config");
                writer.WriteAttributeString("target", GetType().Assembly.GetName().Name + ".dll");
                foreach (var option in Options)
                {
                    writer.WriteStartElement("option");
                    writer.WriteAttributeString("name", option.Key);
                    writer.WriteString(option.Value ?? "");
                    writer.WriteEndElement();
                }
                foreach (var type in Types)
                {
                    writer.WriteStartElement("type");
                    writer.WriteAttributeString("name", type.Name ?? "");
                    foreach (var field in type.Fields)
                    {
                        writer.WriteStartElement("field");
                        writer.WriteAttributeString("label", field.Label ?? "");
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                foreach (var connection in Connections)
                    connection.Write(writer);
                writer.WriteEndElement();
            }
            return sb.ToString();
        }

        /// <summary>Writes the configuration to its file (FileName).</summary>
        public bool WriteConfig()
        {
            if (String.IsNullOrEmpty(FileName))
                throw new ICException(ErrorCode.MissingConfiguration, "Missing configuration", "No configuration file");
            ConfigurationXml = GetConfiguration();
            File.WriteAllText(FileName, ConfigurationXml, Encoding.UTF8);
            return true;
        }

        #endregion
    }

    /// <summary>A connection of a configuration: its attributes, its target wrapper and its rule sets.</summary>
    public abstract class ConnectionBase : Node
    {
        public ConfigBase Config { get; }
        public Wrapper Target { get; set; }
        public List<RuleSetBase> RuleSets { get; } = new List<RuleSetBase>();

        protected ConnectionBase(ConfigBase config)
        {
            Config = config;
            Name = "(Default)";
        }

        public override NodeType GetNodeType() => NodeType.Connection;

        /// <summary>A copy of the connection with copies of its rule sets.</summary>
        protected ConnectionBase(ConnectionBase connection)
        {
            Config = connection.Config;
            Name = connection.Name;
            foreach (var ruleSet in connection.RuleSets)
                RuleSets.Add(CopyRuleSet(ruleSet));
        }

        public abstract RuleSetBase CreateRuleSet();

        protected abstract RuleSetBase CopyRuleSet(RuleSetBase ruleSet);

        protected abstract string GetAttribute(string label);

        public abstract void SetAttribute(string label, string value);

        public virtual string GetDisplayName() => Name;

        internal void Read(XmlElement element)
        {
            if (element.HasAttribute("name"))
                Name = element.GetAttribute("name");
            foreach (var attr in Config.ConnectionAttrs)
                SetAttribute(attr, element.HasAttribute(attr) ? element.GetAttribute(attr) : null);
            foreach (var child in element.ChildNodes.OfType<XmlElement>().Where(e => e.Name == "ruleset"))
            {
                var ruleSet = CreateRuleSet();
                ruleSet.Id = RuleSets.Count;
                ruleSet.Read(child);
                RuleSets.Add(ruleSet);
            }
        }

        internal void Write(XmlWriter writer)
        {
            writer.WriteStartElement("connection");
            writer.WriteAttributeString("name", Name ?? "");
            foreach (var attr in Config.ConnectionAttrs)
            {
                var value = GetAttribute(attr);
                if (value != null)
                    writer.WriteAttributeString(attr, value);
            }
            foreach (var ruleSet in RuleSets)
                ruleSet.Write(writer);
            writer.WriteEndElement();
        }

        #region Target

        public bool Connect() => Target.Connect();
        public void Disconnect() => Target.Disconnect();
        public bool IsConnected() => Target.IsConnected();
        public bool IsInitialized() => Target.IsInitialized();
        public bool SetParameter(string label, string value) => Target.SetParameter(label, value);
        public List<Database> GetDatabases() => Target.GetDatabases();
        public List<Node> GetNodes(string id) => Target.GetNodes(id);
        public Node GetNode(string id) => Target.GetNode(id);
        public string GetPath(string id) => Target.GetPath(id);
        public List<string> GetList(string id) => Target.GetList(id);
        public List<ObjectType> GetObjectTypes(string id = null) => Target.GetObjectTypes(id);
        public List<ObjectClass> GetObjectClasses(string id) => Target.GetObjectClasses(id);
        public List<IndexField> GetIndexFields(string id) => Target.GetIndexFields(id);

        #endregion
    }

    /// <summary>A rule set: the rules run, in order, for an object of its type (all types when empty).</summary>
    public abstract class RuleSetBase : Node
    {
        public ConfigBase Config { get; }
        public new int Id { get; set; }
        public List<RuleBase> Rules { get; } = new List<RuleBase>();

        protected RuleSetBase(ConfigBase config)
        {
            Config = config;
            Name = "(Default)";
            Type = "";
        }

        public override NodeType GetNodeType() => NodeType.RuleSet;

        protected RuleSetBase(RuleSetBase ruleSet)
        {
            Config = ruleSet.Config;
            Id = ruleSet.Id;
            Name = ruleSet.Name;
            Type = ruleSet.Type;
            foreach (var rule in ruleSet.Rules)
                Rules.Add(CopyRule(rule));
        }

        public abstract RuleBase CreateRule();

        protected abstract RuleBase CopyRule(RuleBase rule);

        public virtual string GetDisplayName() => String.IsNullOrEmpty(Type) ? Name : Name + " (" + Type + ")";

        internal void Read(XmlElement element)
        {
            if (element.HasAttribute("name"))
                Name = element.GetAttribute("name");
            Type = element.GetAttribute("type");
            foreach (var child in element.ChildNodes.OfType<XmlElement>().Where(e => e.Name == "rule"))
            {
                var rule = CreateRule();
                rule.Id = Rules.Count;
                rule.Read(child);
                Rules.Add(rule);
            }
        }

        internal void Write(XmlWriter writer)
        {
            writer.WriteStartElement("ruleset");
            writer.WriteAttributeString("name", Name ?? "");
            if (!String.IsNullOrEmpty(Type))
                writer.WriteAttributeString("type", Type);
            foreach (var rule in Rules)
                rule.Write(writer);
            writer.WriteEndElement();
        }
    }

    /// <summary>A rule: the connector's own attributes, field expressions and event fragments.</summary>
    public abstract class RuleBase : Node
    {
        public ConfigBase Config { get; }
        public new int Id { get; set; }
        public int Counter { get; set; }
        public List<Field> Fields { get; } = new List<Field>();
        public Dictionary<string, string> Fragments { get; set; } = new Dictionary<string, string>();

        protected RuleBase(ConfigBase config)
        {
            Config = config;
        }

        public override NodeType GetNodeType() => NodeType.Rule;

        protected RuleBase(RuleBase rule)
        {
            Config = rule.Config;
            Id = rule.Id;
            Counter = rule.Counter;
            foreach (var field in rule.Fields)
                Fields.Add(new Field(field.Label, field.Value));
        }

        /// <summary>The value of one of the configuration's rule attributes (null: not written).</summary>
        protected virtual string GetAttribute(string label) => null;

        public virtual void SetAttribute(string label, string value)
        {
        }

        internal void Read(XmlElement element)
        {
            foreach (var attr in Config.RuleAttrs)
                SetAttribute(attr, element.HasAttribute(attr) ? element.GetAttribute(attr) : null);
            foreach (var child in element.ChildNodes.OfType<XmlElement>())
            {
                if (child.Name == "field")
                    Fields.Add(new Field(child.GetAttribute("label"), child.InnerText));
                else if (child.Name == "fragment")
                {
                    if (Fragments == null)
                        Fragments = new Dictionary<string, string>();
                    Fragments[child.GetAttribute("label")] = child.InnerText;
                }
            }
        }

        internal void Write(XmlWriter writer)
        {
            writer.WriteStartElement("rule");
            foreach (var attr in Config.RuleAttrs)
            {
                var value = GetAttribute(attr);
                if (value != null)
                    writer.WriteAttributeString(attr, value);
            }
            foreach (var field in Fields)
            {
                writer.WriteStartElement("field");
                writer.WriteAttributeString("label", field.Label ?? "");
                writer.WriteString(field.Value ?? "");
                writer.WriteEndElement();
            }
            if (Fragments != null)
            {
                foreach (var fragment in Fragments.Where(f => !String.IsNullOrEmpty(f.Value)))
                {
                    writer.WriteStartElement("fragment");
                    writer.WriteAttributeString("label", fragment.Key);
                    writer.WriteString(fragment.Value);
                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();
        }
    }
}
