/*
 * Describes the ToolBox configuration. Config registers six fragment names and the label lists for
 * connections and rules, and the base classes use it as a factory to build a Connection, whose
 * RuleSets in turn build Rules. Connection and Rule convert between string attributes and typed
 * properties in GetAttribute and SetAttribute, and each Connection forwards every attribute it
 * receives to its own Wrapper. The copy constructors put the settings into fresh objects, so a
 * copy shares no fragment dictionary or Wrapper with its source. CheckSoftwareKey compares a
 * supplied key with one derived from the hardware key.
 */
using System;
using System.Collections.Generic;
using DrareNo.Base;

namespace DrareNo.ToolBox
{
    internal class Config : ConfigBase
    {
        public Config()
            : base("ToolBox", "Toolbox", ConnectionAttrs, RuleAttrs)
        {
            try
            {
                // The six fragment names are added in this order on every construction. Any
                // exception is logged and swallowed, so a Config is still built, holding whatever
                // fragments were added before the failure.
                Fragments.Add(new Fragment("StartBatch"));
                Fragments.Add(new Fragment("StartDocument"));
                Fragments.Add(new Fragment("AddObject"));
                Fragments.Add(new Fragment("AddFile"));
                Fragments.Add(new Fragment("EndDocument"));
                Fragments.Add(new Fragment("EndBatch"));
            }
            catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
        }

        /// <summary>
        /// The base class calls this. The cast throws InvalidCastException unless the passed config
        /// is a Config.
        /// </summary>
        protected override ConnectionBase CreateConnection(ConfigBase config)
        {
            return new Connection((Config) config);
        }

        public override bool CheckSoftwareKey(string key)
        {
            // The expected key is rebuilt from the hardware key. The parity of i picks which
            // adjusted input goes through Lrotl and which through Lrotr, and the second result is
            // bit-inverted.
            uint i = GetHardwareKey() + 11 + 69723;

            uint i1 = i % 2 != 0 ? Lrotl(i + 10, 2) : Lrotl(i, 2);
            uint i2 = i % 2 != 0 ? ~Lrotr(i, 4) : ~Lrotr(i - 5, 4);
            // Each half is formatted as eight lowercase hex digits with leading zeros, so skey is
            // always 16 characters. The comparison ignores case, so an uppercase key also matches.
            var skey = string.Format("{0:x8}{1:x8}", i1, i2);

            return string.Compare(skey, key, StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// These lists are passed to the base constructor. Static fields are initialized before any
        /// instance constructor runs, so they are already set when that call happens.
        /// </summary>
        private static readonly List<string> ConnectionAttrs = new List<string> {"server", "username", "password"};

        /// <summary>
        /// Each label here has a matching branch in Rule.GetAttribute and Rule.SetAttribute.
        /// </summary>
        private static readonly List<string> RuleAttrs = new List<string>
            {"name", "path", "type", "synchronous", "command", "overwrite", "on"};


        #region Nested type: Rule

        public class Rule : RuleBase
        {
            /// <summary>
            /// This is a field rather than an auto-property because SetAttribute hands it to
            /// bool.TryParse as an out argument, which a property cannot be.
            /// </summary>
            private bool _synchronous;

            internal string Path { get; set; }

            internal string Name { get; set; }

            internal string ObjectType { get; set; }

            internal bool Synchronous
            {
                get => _synchronous;
                set => _synchronous = value;
            }

            internal OverWrite Overwrite { get; set; }

            internal string On { get; set; }

            internal string Command { get; set; }


            public Rule(ConfigBase config)
                : base(config)
            {
                ObjectType = "";
                // "name" marks an unnamed rule. GetAttribute reports it as null, and SetAttribute
                // stores it whenever it gets a null or empty value.
                Name = "name";
                Path = "";
                _synchronous = false;
                Command = "";
                Overwrite = OverWrite.Overwrite;
                On = "";
                Fragments = new Dictionary<string, string>();
            }

            public Rule(Rule rule)
                : base(rule)
            {
                ObjectType = rule.ObjectType;
                Name = rule.Name;
                Path = rule.Path;
                _synchronous = rule._synchronous;
                Command = rule.Command;
                Overwrite = rule.Overwrite;
                On = rule.On;
                // The copy gets a new dictionary with the same entries, so later edits to its
                // fragments leave the source rule untouched. The values are strings, so no deeper
                // copy is needed.
                Fragments = new Dictionary<string, string>();
                foreach (var key in rule.Fragments.Keys)
                    Fragments.Add(key, rule.Fragments[key]);
            }


            protected override string GetAttribute(string label)
            {
                if (label.Equals("name", StringComparison.InvariantCultureIgnoreCase))
                    return Name == "name" ? null : Name;
                if (label.Equals("path", StringComparison.InvariantCultureIgnoreCase))
                    return Path;
                // SetAttribute stores "Document" for an empty type. For example, after
                // SetAttribute("type", "") this returns null, while the constructor's "" is
                // returned as it is.
                if (label.Equals("type", StringComparison.InvariantCultureIgnoreCase))
                    return ObjectType == "Document" ? null : ObjectType;
                if (label.Equals("synchronous", StringComparison.InvariantCultureIgnoreCase))
                    return _synchronous.ToString();
                if (label.Equals("command", StringComparison.InvariantCultureIgnoreCase))
                    return Command;
                // This reverses the codes parsed in SetAttribute. Any other mode, including
                // OverWriteException and the constructor's default OverWrite.Overwrite, is
                // reported as "0".
                if (label.Equals("overwrite", StringComparison.InvariantCultureIgnoreCase))
                    return Overwrite == OverWrite.OverWriteIgnore ? "1" : Overwrite == OverWrite.OverWriteRename ? "2"
                        : Overwrite == OverWrite.OverWriteUpdate ? "3" : Overwrite == OverWrite.OverWriteReplace ? "6" : "0";
                if (label.Equals("on", StringComparison.InvariantCultureIgnoreCase))
                    return On;

                // Labels not handled above give null.
                return null;
            }

            public override void SetAttribute(string label, string value)
            {
                // Labels are matched case-insensitively, and unknown labels are ignored. For
                // "synchronous", TryParse writes false for any text it cannot parse, so "yes" or
                // null resets the flag, while "True" or "false" parse in any letter case.
                if (label.Equals("name", StringComparison.InvariantCultureIgnoreCase))
                    Name = string.IsNullOrEmpty(value) ? "name" : value;
                else if (label.Equals("path", StringComparison.InvariantCultureIgnoreCase))
                    Path = value;
                else if (label.Equals("type", StringComparison.InvariantCultureIgnoreCase))
                    ObjectType = string.IsNullOrEmpty(value) ? "Document" : value;
                else if (label.Equals("synchronous", StringComparison.InvariantCultureIgnoreCase))
                    bool.TryParse(value, out _synchronous);
                else if (label.Equals("command", StringComparison.InvariantCultureIgnoreCase))
                    Command = value;
                else if (label.Equals("overwrite", StringComparison.InvariantCultureIgnoreCase) && value != null)
                {
                    // The codes offered to the host: "0" never, "1" ignore, "2" rename, "3" update
                    // and "6" replace; any other text, or none (a missing attribute), leaves the
                    // current mode unchanged.
                    if (value.Equals("0"))
                        Overwrite = OverWrite.OverWriteException;
                    else if (value.Equals("1"))
                        Overwrite = OverWrite.OverWriteIgnore;
                    else if (value.Equals("2"))
                        Overwrite = OverWrite.OverWriteRename;
                    else if (value.Equals("3"))
                        Overwrite = OverWrite.OverWriteUpdate;
                    else if (value.Equals("6"))
                        Overwrite = OverWrite.OverWriteReplace;
                }
                else if (label.Equals("on", StringComparison.InvariantCultureIgnoreCase))
                    On = value;
            }
        }

        #endregion

        #region Nested type: RuleSet

        public class RuleSet : RuleSetBase
        {
            #region Fields

            internal Wrapper.Context Context;

            #endregion Fields

            public RuleSet(ConfigBase config)
                : base(config)
            {
                Context = new Wrapper.Context();
            }

            public RuleSet(RuleSet ruleSet)
                : base(ruleSet)
            {
            }


            public override RuleBase CreateRule()
            {
                return new Rule(Config);
            }

            /// <summary>
            /// The base class calls this to copy a rule. The cast requires the rule to be a
            /// Config.Rule.
            /// </summary>
            protected override RuleBase CopyRule(RuleBase rule)
            {
                return new Rule((Rule) rule);
            }
        }

        #endregion

        #region Nested type: Connection

        public class Connection : ConnectionBase
        {
            internal string Server { get; set; }

            internal string Username { get; set; }

            internal string Password { get; set; }

            public Connection(Config config)
                : base(config)
            {
                Server = "";
                Username = "";
                Password = "";
                // Each connection owns its own Wrapper built from the config.
                Target = new Wrapper(config);
            }

            public Connection(Config config, Connection connection)
                : base(connection)
            {
                Server = connection.Server;
                Username = connection.Username;
                Password = connection.Password;
                // The copy gets a new Wrapper instead of the source's Target, so the copy and the
                // source never share one.
                Target = new Wrapper(config);
            }


            public override RuleSetBase CreateRuleSet()
            {
                return new RuleSet(Config);
            }

            protected override RuleSetBase CopyRuleSet(RuleSetBase ruleSet)
            {
                return new RuleSet((RuleSet) ruleSet);
            }


            protected override string GetAttribute(string label)
            {
                if (label.Equals("server", StringComparison.InvariantCultureIgnoreCase))
                    return Server;
                if (label.Equals("username", StringComparison.InvariantCultureIgnoreCase))
                    return Username;
                // The password is held decrypted in memory and is encrypted only when read out as
                // an attribute, which is the reverse of SetAttribute.
                if (label.Equals("password", StringComparison.InvariantCultureIgnoreCase))
                    return Crypto.Encrypt(Password);

                return null;
            }


            public override void SetAttribute(string label, string value)
            {
                // The decrypted password is also assigned back to value, so Target receives the
                // plain text. Every label is forwarded to Target, even one not matched here. A
                // null password leaves Password unchanged but still passes null on to Target.
                if (label.Equals("server", StringComparison.InvariantCultureIgnoreCase))
                    Server = value;
                else if (label.Equals("username", StringComparison.InvariantCultureIgnoreCase))
                    Username = value;
                else if (label.Equals("password", StringComparison.InvariantCultureIgnoreCase) && value != null)
                    Password = value = Crypto.Decrypt(value);

                Target.SetParameter(label, value);
            }
        }

        #endregion
    }
}
