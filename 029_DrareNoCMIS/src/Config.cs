/*
 * Holds the CMIS connector's settings: the connection and rule attribute labels handed to
 * ConfigBase, and the Connection, RuleSet and Rule types that read and write those attributes by
 * label. Labels are matched ignoring case, and each GetAttribute is paired with a SetAttribute so
 * that stored values round-trip. Connection forwards each label and value it is given to its
 * Wrapper target through SetParameter, and it writes the password out only in encrypted form.
 * CheckSoftwareKey compares a key derived from the hardware key with the one supplied.
 */
using DrareNo.Base;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using static DrareNo.Base.ConfigBase;

namespace DrareNo.CMIS
{
    internal class Config : ConfigBase
    {
        /// <summary>
        /// Connection attribute labels; each has a matching branch in Connection.GetAttribute and
        /// SetAttribute.
        /// </summary>
        private static readonly List<string> ConnectionAttrs = new List<string>{
            "proxyHost",
            "proxyPort",
            "proxyBypass",
            "proxyBypassList",
            "server",
            "database",
            "username",
            "password",
            "encoding"
        };

        /// <summary>
        /// Rule attribute labels, matched by Rule.GetAttribute and SetAttribute.
        /// </summary>
        private static readonly List<string> RuleAttrs = new List<string>{
            "path",
            "type",
            "class",
            "overwrite"
        };

        public Config () : base ("CMIS", "CMIS", ConnectionAttrs, RuleAttrs)
        {}

        protected override ConnectionBase CreateConnection(ConfigBase config)
        {
            // The cast assumes the instance is this Config type; any other ConfigBase throws
            // InvalidCastException.
            return new Connection((Config) config);
        }

        public override bool CheckSoftwareKey(string key)
        {
            // Two values are derived from the hardware key, with the branch chosen by the parity
            // of tempKey. Each is formatted as at least eight lowercase hex digits and the two are
            // joined. The comparison ignores case, so an uppercase key also matches.
            var tempKey = GetHardwareKey() + 11U + 69704;
            var literal1 = tempKey % 2 != 0 ? Lrotl(tempKey + 10, 2) : Lrotl(tempKey, 2);
            var literal2 = tempKey % 2 != 0 ? ~ Lrotr(tempKey, 4) : ~ Lrotr(tempKey - 5, 4);
            var literal = $"{literal1:x8}{literal2:x8}";
            return string.Compare(literal, key, StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// One mapping rule: target path, CMIS object type and class, and the overwrite mode.
        /// </summary>
        public class Rule : RuleBase
        {
            internal string Path { get; set; }
            internal string ObjectType { get; set; }
            internal string ObjectClass { get; set; }
            internal OverWrite Overwrite { get; set; }

            public Rule(ConfigBase config) : base(config)
            {
                Path = "";
                // Defaults: object type Document, overwrite Ignore (code 1), and an empty path and class.
                ObjectType = "Document";
                ObjectClass = "";
                Overwrite = OverWrite.Ignore;
            }

            /// <summary>
            /// Copies every field; RuleSet.CopyRule uses this constructor.
            /// </summary>
            public Rule(Rule rule) : base(rule)
            {
                Path = rule.Path;
                ObjectType = rule.ObjectType;
                ObjectClass = rule.ObjectClass;
                Overwrite = rule.Overwrite;
            }

            protected override string GetAttribute(string label)
            {
                if (label.Equals("path", StringComparison.InvariantCultureIgnoreCase))
                {
                    return Path;
                }
                if (label.Equals("type", StringComparison.InvariantCultureIgnoreCase))
                {
                    // The default type Document is reported as null, and SetAttribute turns null
                    // or empty back into Document, so the default survives a round trip.
                    return ObjectType == "Document" ? null : ObjectType;
                }
                if (label.Equals("class", StringComparison.InvariantCultureIgnoreCase))
                {
                    return ObjectClass;
                }
                // Written as the code the Wrapper offers ("0;1;2;4"), the form SetAttribute reads back.
                return label.Equals("overwrite", StringComparison.InvariantCultureIgnoreCase)
                    ? (Overwrite == OverWrite.Version ? "4" : Overwrite == OverWrite.Rename ? "2" : Overwrite == OverWrite.Ignore ? "1" : "0") : null;
            }

            /// <summary>
            /// Labels not matched here are ignored.
            /// </summary>
            public override void SetAttribute(string label, string value)
            {
                if (label.Equals("path", StringComparison.InvariantCultureIgnoreCase))
                {
                    // An absent attribute arrives as null; the rules read the path's length.
                    Path = value ?? "";
                }
                else if (label.Equals("type", StringComparison.InvariantCultureIgnoreCase))
                {
                    ObjectType = string.IsNullOrEmpty(value) ? "Document" : value;
                }
                else if (label.Equals("class", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Unlike Path, a null class is stored as null, so readers of ObjectClass can
                    // see null after loading.
                    ObjectClass = value;
                }
                else if (label.Equals("overwrite", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Only the offered codes "0", "1", "2" and "4" are recognised (never, ignore,
                    // rename, new version). Any other value, or none, leaves Overwrite unchanged.
                    if ("0".Equals(value))
                    {
                        Overwrite = OverWrite.Never;
                    }
                    else if ("1".Equals(value))
                    {
                        Overwrite = OverWrite.Ignore;
                    }
                    else if ("2".Equals(value))
                    {
                        Overwrite = OverWrite.Rename;
                    }
                    else if ("4".Equals(value))
                    {
                        Overwrite = OverWrite.Version;
                    }
                }
            }
        }

        public class RuleSet : RuleSetBase
        {
            /// <summary>
            /// Each rule set built by the config constructor gets its own Wrapper.Context; the copy
            /// constructor does not assign it.
            /// </summary>
            internal Wrapper.Context Context;

            public RuleSet(ConfigBase config) : base(config)
            {
                Context = new Wrapper.Context();
            }

            public RuleSet(RuleSet ruleSet) : base(ruleSet)
            {}

            public override RuleBase CreateRule()
            {
                // New rules are built against the owning config, taken from the base class's
                // Config.
                return new Rule(Config);
            }

            protected override RuleBase CopyRule(RuleBase rule)
            {
                return new Rule((Rule) rule);
            }
        }

        /// <summary>
        /// Holds the settings for one CMIS server plus proxy settings; Target is the Wrapper that
        /// receives each value as it is set.
        /// </summary>
        public class Connection : ConnectionBase
        {
            public string Server { get; set; }
            public string Database { get; set; }
            public string Username { get; set; }
            public string Password { get; set; }
            public string Encoding { get; set; }

            private string _proxyHost;
            private string _proxyPort;
            private string _proxyBypass;
            private string _proxyBypassList;

            public Connection(Config config) : base(config)
            {
                _proxyHost = "";
                _proxyPort = "";
                _proxyBypass = "";
                _proxyBypassList = "";
                Server = "";
                Database = "";
                Username = "";
                Password = "";
                // Mtom is the message encoding until an encoding attribute sets another.
                Encoding = "Mtom";
                Target = new Wrapper(config);
            }

            /// <summary>
            /// Copies the stored settings but builds a fresh Wrapper from config. Values reach a
            /// Wrapper only through SetAttribute, which this constructor does not call.
            /// </summary>
            public Connection(Config config, Connection connection) : base(connection)
            {
                _proxyHost = connection._proxyHost;
                _proxyPort = connection._proxyPort;
                _proxyBypass = connection._proxyBypass;
                _proxyBypassList = connection._proxyBypassList;
                Server = connection.Server;
                Database = connection.Database;
                Username = connection.Username;
                Password = connection.Password;
                Encoding = connection.Encoding;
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

            /// <summary>
            /// Returns null for labels not listed.
            /// </summary>
            protected override string GetAttribute(string label)
            {
                if (label.Equals("proxyHost", StringComparison.InvariantCultureIgnoreCase))
                {
                    return _proxyHost;
                }
                if (label.Equals("proxyPort", StringComparison.InvariantCultureIgnoreCase))
                {
                    return _proxyPort;
                }
                if (label.Equals("proxyBypass", StringComparison.InvariantCultureIgnoreCase))
                {
                    return _proxyBypass;
                }
                if (label.Equals("proxyBypassList", StringComparison.InvariantCultureIgnoreCase))
                {
                    return _proxyBypassList;
                }

                // CMIS
                if (label.Equals("server", StringComparison.InvariantCultureIgnoreCase))
                {
                    return Server;
                }
                if (label.Equals("database", StringComparison.InvariantCultureIgnoreCase))
                {
                    return Database;
                }
                if (label.Equals("username", StringComparison.InvariantCultureIgnoreCase))
                {
                    return Username;
                }
                if (label.Equals("password", StringComparison.InvariantCultureIgnoreCase))
                {
                    // The password is handed out through Crypto.Encrypt, and SetAttribute decrypts
                    // it on the way back in.
                    return Crypto.Encrypt(Password);
                }
                if (label.Equals("encoding", StringComparison.InvariantCultureIgnoreCase))
                {
                    return Encoding;
                }
                return null;
            }

            /// <summary>
            /// Proxy labels and CMIS labels are matched in two separate chains, so a proxy label
            /// passes through the second chain with no match. Every label, known or not, ends at
            /// Target.SetParameter.
            /// </summary>
            public override void SetAttribute(string label, string value)
            {
                if (label.Equals("proxyHost", StringComparison.InvariantCultureIgnoreCase))
                {
                    _proxyHost = value;
                }
                else if (label.Equals("proxyPort", StringComparison.InvariantCultureIgnoreCase))
                {
                    _proxyPort = value;
                }
                else if (label.Equals("proxyBypass", StringComparison.InvariantCultureIgnoreCase))
                {
                    _proxyBypass = value;
                }
                else if (label.Equals("proxyBypassList", StringComparison.InvariantCultureIgnoreCase))
                {
                    _proxyBypassList = value;
                }
                
                // CMIS
                if (label.Equals("server", StringComparison.InvariantCultureIgnoreCase))
                {
                    Server = value;
                }
                else if (label.Equals("database", StringComparison.InvariantCultureIgnoreCase))
                {
                    Database = value;
                }
                else if (label.Equals("username", StringComparison.InvariantCultureIgnoreCase))
                {
                    Username = value;
                }
                else if (label.Equals("password", StringComparison.InvariantCultureIgnoreCase))
                {
                    // A null password leaves the stored password as it was, but null is still
                    // passed to the target.
                    if (value != null)
                    {
                        // The target receives the decrypted password, not the encrypted text it
                        // arrived as.
                        Password = value = Crypto.Decrypt(value);
                    }
                }
                else if (label.Equals("encoding", StringComparison.InvariantCultureIgnoreCase))
                {
                    // A missing attribute (null) keeps the default, which Target receives too.
                    Encoding = value = value ?? Encoding;
                }
                Target.SetParameter(label, value);
            }
        }
    }
}
