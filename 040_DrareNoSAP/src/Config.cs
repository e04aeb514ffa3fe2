/*
 * Models the SAP target's settings: connection attributes (server, username, password, emulation)
 * and rules that carry only an object type, plus rule sets that create and copy those rules. Each
 * connection owns a Wrapper, and every attribute set on the connection is forwarded to it through
 * SetParameter, so the Wrapper always sees the latest values. Labels are matched
 * case-insensitively, and unknown labels read back as null. Passwords are held decrypted in memory
 * and encrypted again whenever they are read out as an attribute. The config also checks a
 * software key against one derived from the machine's hardware key.
 */
namespace DrareNo.SAP
{
    using System;
    using System.Collections.Generic;
    using Base;

    internal class Config : Base.ConfigBase
    {
        /// <summary>
        /// Connection labels given to the base class; they are the same four labels that
        /// Connection.GetAttribute and SetAttribute recognise.
        /// </summary>
        private static readonly List<string> ConnectionAttrs = new List<string> { "server", "username", "password", "emulation" };
        private static readonly List<string> RuleAttrs = new List<string> { "type" };

        public Config() :
            base("SAP", "SAP", ConnectionAttrs, RuleAttrs)
        {
        }

        /// <summary>
        /// The ConfigBase passed in must really be a Config, otherwise the cast throws
        /// InvalidCastException.
        /// </summary>
        protected override ConnectionBase CreateConnection(ConfigBase config)
        {
            return new Connection((Config)config);
        }

        /// <summary>
        /// Builds the expected key from the hardware key and compares it with the one supplied. w
        /// is made odd or even by the sum, and the parity picks the inputs: an odd w gives x from
        /// w+5 and y from w, while an even w gives x from w and y from w-10.
        /// </summary>
        public override bool CheckSoftwareKey(string key)
        {
            var hw_key = GetHardwareKey();

            var w = hw_key + 96U + 135234U;

            var x = w % 2 != 0 ? Lrotl(w + 5U, 4) : Lrotl(w, 4);
            var y = w % 2 != 0 ? Lrotr(w, 2) : Lrotr(w - 10U, 2);
            // Each part is formatted as 8 zero-padded lowercase hex digits, so the key is always
            // 16 characters; for example, x = 0x1A gives "0000001a". The comparison ignores case,
            // so an uppercase key also matches.
            var encoded_key = $"{x:x8}{y:x8}";
            return string.Compare(encoded_key, key, StringComparison.OrdinalIgnoreCase) == 0;
        }

        public class Rule : RuleBase
        {
            internal string ObjectType { get; set; }

            public Rule(ConfigBase config) :
                base(config)
            {
                // "Document" is the only object type GetObjectTypes reports, so a new rule starts
                // out valid.
                ObjectType = "Document";
            }


            public Rule(Config.Rule rule) :
                base(rule)
            {
                ObjectType = rule.ObjectType;
            }


            /// <summary>
            /// "type" is the only attribute a rule exposes; any other label gives null.
            /// </summary>
            protected override string GetAttribute(string label)
            {
                if (label.Equals("type", StringComparison.InvariantCultureIgnoreCase))
                {
                    return ObjectType;
                }

                return null;
            }


            /// <summary>
            /// Labels other than "type" are ignored without any error.
            /// </summary>
            public override void SetAttribute(string label, string value)
            {
                if (label.Equals("type", StringComparison.InvariantCultureIgnoreCase))
                {
                    ObjectType = value;
                }
            }
        }


        public class RuleSet : RuleSetBase
        {
            internal Wrapper.Context Context;
            public RuleSet(ConfigBase config) :
                base(config)
            {
                Context = new Wrapper.Context();
            }


            public RuleSet(Config.RuleSet ruleSet) :
                base(ruleSet)
            {
            }


            public override RuleBase CreateRule()
            {
                // The new rule is bound to this rule set's Config.
                return new Rule(Config);
            }


            protected override RuleBase CopyRule(RuleBase rule)
            {
                // The rule must be a Config.Rule, otherwise the cast throws.
                return new Rule((Config.Rule)rule);
            }
        }


        public class Connection : ConnectionBase
        {
            internal string Server { get; set; }
            internal string Username { get; set; }
            internal string Password { get; set; }
            internal string Emulation { get; set; }


            public Connection(Config config) :
                base(config)
            {
                Server = "";
                Username = "";
                Password = "";
                Emulation = "";
                // Each connection gets its own Wrapper on the same config; SetAttribute passes
                // every value on to it.
                Target = new Wrapper(config);
            }


            public Connection(Config config, Config.Connection connection) :
                base(connection)
            {
                Server = connection.Server;
                Username = connection.Username;
                Password = connection.Password;
                Emulation = "";
                Target = new Wrapper(config);
            }


            public override RuleSetBase CreateRuleSet()
            {
                return new RuleSet(Config);
            }


            protected override RuleSetBase CopyRuleSet(RuleSetBase ruleSet)
            {
                return new RuleSet((Config.RuleSet)ruleSet);
            }


            /// <summary>
            /// The password is returned encrypted, so serialised settings never hold the plain
            /// text.
            /// </summary>
            protected override string GetAttribute(string label)
            {
                if (label.Equals("server", StringComparison.InvariantCultureIgnoreCase))
                {
                    return Server;
                }

                if (label.Equals("username", StringComparison.InvariantCultureIgnoreCase))
                {
                    return Username;
                }

                if (label.Equals("password", StringComparison.InvariantCultureIgnoreCase))
                {
                    return Crypto.Encrypt(Password);
                }

                if (label.Equals("emulation", StringComparison.InvariantCultureIgnoreCase))
                {
                    return Emulation;
                }
                return null;
            }


            /// <summary>
            /// Reverses GetAttribute: an encrypted password comes in and is decrypted before it is
            /// stored.
            /// </summary>
            public override void SetAttribute(string label, string value)
            {
                if (label.Equals("server", StringComparison.InvariantCultureIgnoreCase))
                {
                    Server = value;
                }
                else if (label.Equals("username", StringComparison.InvariantCultureIgnoreCase))
                {
                    Username = value;
                }
                else if (label.Equals("password", StringComparison.InvariantCultureIgnoreCase))
                {
                    // A null password leaves the stored Password unchanged, but null is still
                    // forwarded to the Wrapper below.
                    if (value != null)
                    {
                        // value is reassigned as well, so the Wrapper receives the decrypted
                        // password, not the encrypted form.
                        Password = value = Crypto.Decrypt(value);
                    }
                }
                else if (label.Equals("emulation", StringComparison.InvariantCultureIgnoreCase))
                {
                    Emulation = value;
                }
                // Runs for every label, including unknown ones; in the Wrapper, a changed server,
                // username or password logs the session out.
                Target.SetParameter(label, value);
            }
        }

    }

}
