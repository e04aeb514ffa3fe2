/*
 * Holds the ODBC flavour of the configuration model: a Config that builds Connection objects, each
 * of which builds RuleSets, each of which builds Rules. Every level reads and writes its settings
 * through string-labelled GetAttribute/SetAttribute pairs whose labels match the two lists passed
 * to the base constructor. Connection also passes each attribute it receives on to its Wrapper
 * target. A stored password is ciphertext and is decrypted when set, while the Wrapper and the
 * in-memory property hold plain text.
 */
using System;
using System.Collections.Generic;
using DrareNo.Base;

namespace DrareNo.ODBC
{
    class Config : ConfigBase
    {
        /// <summary>
        /// Labels for connection attributes; Connection.GetAttribute and SetAttribute recognise
        /// exactly these four.
        /// </summary>
        private static readonly List<string> ConnectionAttrs = new List<string>() { "server", "database", "username", "password" };
        /// <summary>
        /// Labels for rule attributes; Rule.GetAttribute and SetAttribute handle each of these
        /// seven.
        /// </summary>
        private static readonly List<string> RuleAttrs = new List<string>() { "name", "path", "type", "class", "overwrite" , "command", "variable"};
    
        public Config()
            : base("ODBC", "ODBC", ConnectionAttrs, RuleAttrs)
        {
        }

        /// <summary>
        /// The cast needs an ODBC Config; any other ConfigBase subclass throws InvalidCastException
        /// here.
        /// </summary>
        protected override ConnectionBase CreateConnection(ConfigBase config)
        {
            return new ODBC.Config.Connection((Config)config);
        }

        // License key
        public override bool CheckSoftwareKey(string key)
        {

            // The expected key is derived only from the hardware key, offset by two constants
            // added in turn with unsigned wraparound.
            uint AddCheck = GetHardwareKey() + 11;
            uint check = (AddCheck) + 69722;
            // The parity of check picks which adjustment is applied before each rotation, so odd
            // and even hardware keys take different branches for both halves.
            uint key1 = check % 2 != 0 ? Lrotl(check + 10, 2) : Lrotl(check, 2);
            uint key2 = check % 2 != 0 ? ~Lrotr(check, 4) : ~Lrotr(check - 5, 4);
            // Each half is formatted as eight zero-padded lowercase hex digits, so a valid key is
            // 16 characters; the ordinal case-insensitive compare accepts upper-case input, and a
            // null key compares unequal and returns false.
            string key1key2 = string.Format("{0:x8}{1:x8}", key1, key2);
            return string.Compare(key1key2, key, StringComparison.OrdinalIgnoreCase) == 0;
        }

        public class Rule : RuleBase
        {
            internal string Path { get; set; }
            internal string Name { get; set; }
            internal string ObjectType { get; set; }
            internal string ObjectClass { get; set; }
            internal ConfigBase.OverWrite  Overwrite { get; set; }
            internal string Command { get; set; }
            internal string Variable { get; set; }

            /// <summary>
            /// Defaults for a new rule: Name holds the "name" sentinel, Overwrite is Y, and every
            /// other field is an empty string.
            /// </summary>
            public Rule(ConfigBase config)
                : base(config)
            {
                ObjectType = "";
                ObjectClass = "";
                Name = "name";
                Path = "";
                Overwrite = DrareNo.Base.ConfigBase.OverWrite.Y;
                Command = "";
                Variable = "";
            }
            /// <summary>
            /// Copies each field from the source rule, so later edits to the copy do not affect the
            /// original.
            /// </summary>
            public Rule(ODBC.Config.Rule rule)
                : base(rule)
            {
                ObjectType = rule.ObjectType;
                ObjectClass = rule.ObjectClass;
                Name = rule.Name;
                Path = rule.Path;
                Overwrite = rule.Overwrite;
                Command = rule.Command;
                Variable = rule.Variable;
            }

            protected override string GetAttribute(string label)
            {
                if (label.Equals("name", StringComparison.InvariantCultureIgnoreCase))
                {
                    // "name" stands for unset: SetAttribute stores it for a null or empty value,
                    // and this returns null for it. A rule literally named "name" is therefore
                    // also reported as having no name.
                    if (Name == "name") return null;
                    return Name;
                }
                if (label.Equals("path", StringComparison.InvariantCultureIgnoreCase))
                {
                    return Path;
                }
                if (label.Equals("type", StringComparison.InvariantCultureIgnoreCase))
                {
                    // "Document" is the stored default for an empty type and is reported as null.
                    // A freshly constructed rule holds "" instead, so it returns "" until a type
                    // is set.
                    if (ObjectType == "Document") return null;
                    return ObjectType;
                }
                if (label.Equals("class", StringComparison.InvariantCultureIgnoreCase))
                {
                    return ObjectClass;
                }
                if (label.Equals("overwrite", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Written as the enum's integer value, which SetAttribute parses back.
                    return ((int)Overwrite).ToString();
                }
                if (label.Equals("command", StringComparison.InvariantCultureIgnoreCase))
                {
                    return Command;
                }
                if (label.Equals("variable", StringComparison.InvariantCultureIgnoreCase))
                {
                    return Variable;
                }
                // Labels outside RuleAttrs give null.
                return null;
            }

            public override void SetAttribute(string label, string value)
            {
                if (label.Equals("name", StringComparison.InvariantCultureIgnoreCase))
                {
                    Name = string.IsNullOrEmpty(value) ? "name" : value;
                }
                else if (label.Equals("path", StringComparison.InvariantCultureIgnoreCase))
                {
                    Path = value;
                }
                else if (label.Equals("type", StringComparison.InvariantCultureIgnoreCase))
                {
                    ObjectType = string.IsNullOrEmpty(value) ? "Document" : value;
                }
                else if (label.Equals("class", StringComparison.InvariantCultureIgnoreCase))
                {
                    ObjectClass = value;
                }
                else if (label.Equals("overwrite", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Any value other than "0" to "3" and the "6" offered for fs:file (none when
                    // the attribute is absent) leaves Overwrite unchanged.
                    if (value == null) return;
                    // For example, "2" sets O, while "02" or " 2" fails every exact string match
                    // and leaves Overwrite unchanged.
                    if(value.Equals("0")) Overwrite = ConfigBase.OverWrite.N;
                    else if(value.Equals("1")) Overwrite = ConfigBase.OverWrite.Y;
                    else if(value.Equals("2")) Overwrite = ConfigBase.OverWrite.O;
                    else if(value.Equals("3")) Overwrite = ConfigBase.OverWrite.D;
                    else if(value.Equals("6")) Overwrite = (ConfigBase.OverWrite)6;
                }
                else if (label.Equals("command", StringComparison.InvariantCultureIgnoreCase))
                {
                    Command = value;
                }
                else if (label.Equals("variable", StringComparison.InvariantCultureIgnoreCase))
                {
                    Variable = value;
                }
            }
        }

        public class RuleSet : RuleSetBase
        {
            /// <summary>
            /// The rule set's own wrapper context; the config constructor creates a new one for
            /// each rule set.
            /// </summary>
            internal DrareNo.ODBC.Wrapper.Context Context;
            public RuleSet (ConfigBase config)
                : base(config)
            {
                Context = new Wrapper.Context();
            }
            public RuleSet (ODBC.Config.RuleSet ruleSet)
                : base(ruleSet)
            {

            }
            /// <summary>
            /// Factory hook the base class calls to add a rule; each rule is built against this
            /// rule set's Config.
            /// </summary>
            public override RuleBase CreateRule()
            {
                return new ODBC.Config.Rule(Config);
            }

            protected override RuleBase CopyRule(RuleBase rule)
            {
                // The cast requires an ODBC Rule; copying goes through the Rule copy constructor.
                return new ODBC.Config.Rule((ODBC.Config.Rule)rule);
            }
        }

        public class Connection : ConnectionBase
        {
            #region Connection
            public string Server { get; set; }
            public string Database { get; set; }
            public string Username { get; set; }
            /// <summary>
            /// Holds the decrypted password; only GetAttribute returns it encrypted.
            /// </summary>
            public string Password { get; set; }
            #endregion
            public Connection(Config config)
                :base(config)
            {
                Server = "";
                Database = "";
                Username = "";
                Password = "";
                // Each connection gets its own Wrapper built from the config and receives every
                // attribute set later.
                Target = new Wrapper(config);

            }
            public Connection(Config config, ODBC.Config.Connection connection)
                : base(connection)
            {
                Server = connection.Server;
                Database = connection.Database;
                Username = connection.Username;
                Password = connection.Password;
                // A copied connection does not share the source's Wrapper; it gets a new one, and
                // the copied values reach it only through later SetAttribute calls.
                Target = new Wrapper(config);
            }

            public override RuleSetBase CreateRuleSet()
            {
                return new ODBC.Config.RuleSet(Config);
            }

            protected override RuleSetBase CopyRuleSet(RuleSetBase ruleSet)
            {
                // The cast requires an ODBC RuleSet, which is then copied through its copy
                // constructor.
                return new ODBC.Config.RuleSet((ODBC.Config.RuleSet)ruleSet);
            }

            protected override string GetAttribute(string label)
            {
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
                   // The password is encrypted on output so that SetAttribute, which decrypts its
                   // input, restores the same plain text when the value is read back.
                   return Crypto.Encrypt(Password);
                }
                
                return null;
            }

            public override void SetAttribute(string label, string value)
            {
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
                    if (value != null)
                    {
                        // The chained assignment also replaces value, so the Wrapper below
                        // receives the decrypted password. A null password leaves Password
                        // unchanged but still passes null to the target.
                        Password = value = Crypto.Decrypt(value);
                    }
                }
                // Runs for every label, including ones not in ConnectionAttrs, after any matching
                // property has been updated.
                Target.SetParameter(label, value);
            }
        }
    }
}
