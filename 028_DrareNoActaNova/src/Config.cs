/*
 * Describes the ActaNova target's configuration: the attribute names a connection and a rule
 * accept, and the Rule, RuleSet and Connection types that store them. A connection creates rule
 * sets and a rule set creates rules, each through its Create and Copy overrides. Each attribute
 * set on a Connection is also passed on to that connection's own Wrapper through SetParameter, so
 * the wrapper holds the values it needs for login and for the configuration XML it writes.
 * CheckSoftwareKey compares a key with a code derived from the hardware key.
 */
using System;
using System.Collections.Generic;

using DrareNo.Base;

namespace DrareNo.ActaNova
{
    internal class Config : ConfigBase
    {
        #region Fields
        /// <summary>
        /// Attribute names a connection reads and writes; they match the labels that Connection's
        /// GetAttribute and SetAttribute test, ignoring case.
        /// </summary>
        private static readonly List<string> ConnectionAttrs = new List<string>{ "server", "authMode", "username", "password", "timeout" };
        /// <summary>
        /// Attribute names of a rule, matching the two labels Rule handles.
        /// </summary>
        private static readonly List<string> RuleAttrs = new List<string> { "type", "class" };
        #endregion

        public class Rule : RuleBase
        {
            #region Properties
            /// <summary>
            /// Group the rule targets; an empty value read from the configuration is stored as
            /// "Document".
            /// </summary>
            internal string ObjectType { get; set; }
            /// <summary>
            /// Incoming class of the rule; RegisterIncoming in Wrapper turns "Burgeranliegen" into
            /// a citizen concern and any other value into an ordinary incoming item.
            /// </summary>
            internal string ObjectClass { get; set; }
            #endregion

            #region Constructors
            public Rule(ConfigBase config) : base(config) { ObjectType=""; ObjectClass=""; }
            public Rule(Rule rule) : base(rule)
            {
                ObjectType = rule.ObjectType;
                ObjectClass = rule.ObjectClass;
            }
            #endregion

            #region Methods
            /// <summary>
            /// Labels other than type and class yield null. A type of "Document", which
            /// SetAttribute substitutes for an empty one, is reported as null, so an empty type
            /// read in comes back out as absent rather than as "Document".
            /// </summary>
            protected override string GetAttribute(string label)
            {
                if(label.Equals("type", StringComparison.InvariantCultureIgnoreCase))
                    return ObjectType == "Document" ? null : ObjectType;
                if(label.Equals("class", StringComparison.InvariantCultureIgnoreCase))
                    return ObjectClass; // class attribute on rule is mandatory even if not needed

                return null;
            }

            /// <summary>
            /// Labels other than type and class are ignored. Example: SetAttribute("TYPE", "")
            /// stores "Document", because the label comparison ignores case and an empty value is
            /// replaced.
            /// </summary>
            public override void SetAttribute(string label, string value)
            {
                if(label.Equals("type", StringComparison.InvariantCultureIgnoreCase))
                    ObjectType = string.IsNullOrEmpty(value) ? "Document" : value;
                else if(label.Equals("class", StringComparison.InvariantCultureIgnoreCase))
                    ObjectClass = value;
            }
            #endregion
        }

        public class RuleSet : RuleSetBase
        {
            #region Fields
            internal Wrapper.Context Context;
            #endregion

            #region Constructors
            public RuleSet(ConfigBase config) : base(config)
            {
                Context = new Wrapper.Context();
            }
            public RuleSet(RuleSet ruleSet) : base (ruleSet)
            {
            }
            #endregion


            #region Methods
            public override RuleBase CreateRule()
            {
                return new Rule(Config);
            }
            protected override RuleBase CopyRule(RuleBase rule)
            {
                return new Rule((Rule)rule);
            }
            #endregion
        }

        public class Connection : ConnectionBase
        {
            #region Fields
            /// <summary>
            /// Backing field, so that int.TryParse in SetAttribute can write the timeout directly
            /// through out.
            /// </summary>
            private int _timeout;
            #endregion

            #region Properties
            public string Url { get; set; }
            internal string AuthMode { get; set; }
            internal string Username { get; set; }
            internal string Password { get; set; }
            internal int Timeout { get { return _timeout; } set { _timeout = value; } }
            #endregion

            #region Constructors
            /// <summary>
            /// Defaults: authentication mode "1", which GetStub treats as form authentication
            /// because only "0" and "2" try Windows authentication; and a negative timeout, which
            /// DoLogin in Wrapper maps to 100 seconds.
            /// </summary>
            public Connection(Config config) : base(config)
            {
                Url = "";
                AuthMode = "1";
                Username = "";
                Password = "";
                Timeout = -1;

                // Each connection owns a fresh Wrapper, which SetAttribute feeds one parameter at
                // a time.
                Target = new Wrapper(config);
            }
            /// <summary>
            /// The copy takes the source's values but builds its own Wrapper instead of sharing the
            /// source's.
            /// </summary>
            public Connection(Config config, Connection connection) : base(connection)
            {
                Url = connection.Url;
                AuthMode = connection.AuthMode;
                Username = connection.Username;
                Password = connection.Password;
                Timeout = connection.Timeout;

                Target = new Wrapper(config);
            }
            #endregion

            #region Methods
            public override RuleSetBase CreateRuleSet()
            {
                return new RuleSet(Config);
            }

            protected override RuleSetBase CopyRuleSet(RuleSetBase ruleSet)
            {
                return new RuleSet((RuleSet)ruleSet);
            }

            /// <summary>
            /// The password is handed out encrypted, the reverse of SetAttribute, which decrypts
            /// what it reads; the timeout is rendered as decimal text. Unknown labels yield null.
            /// </summary>
            protected override string GetAttribute(string label)
            {
                if(label.Equals("server", StringComparison.InvariantCultureIgnoreCase))
                    return Url;
                if(label.Equals("authMode", StringComparison.InvariantCultureIgnoreCase))
                    return AuthMode;
                if(label.Equals("username", StringComparison.InvariantCultureIgnoreCase))
                    return Username;
                if(label.Equals("password", StringComparison.InvariantCultureIgnoreCase))
                    return Crypto.Encrypt(Password);
                if(label.Equals("timeout", StringComparison.InvariantCultureIgnoreCase))
                    return Timeout.ToString();

                return null;
            }

            /// <summary>
            /// After the matching property is updated, the label and value go on to
            /// Target.SetParameter, unknown labels included. A timeout that does not parse leaves
            /// Timeout at 0, since TryParse writes 0 on failure.
            /// </summary>
            public override void SetAttribute(string label, string value)
            {
                if(label.Equals("server", StringComparison.InvariantCultureIgnoreCase))
                    Url = value;
                else if(label.Equals("authMode", StringComparison.InvariantCultureIgnoreCase))
                    AuthMode = value;
                else if(label.Equals("username", StringComparison.InvariantCultureIgnoreCase))
                    Username = value;
                else if(label.Equals("password", StringComparison.InvariantCultureIgnoreCase))
                {
                    // The stored value arrives encrypted. It is decrypted once, and the plain text
                    // is both kept in Password and forwarded to the wrapper. A null password
                    // leaves Password unchanged but is still forwarded as null.
                    if(value != null) 
                        Password = value = Crypto.Decrypt(value);
                }
                else if(label.Equals("timeout", StringComparison.InvariantCultureIgnoreCase))
                    int.TryParse(value, out _timeout);

                Target.SetParameter(label, value); 
            }
            #endregion
        }

        #region Constructors
        /// <summary>
        /// Passes the two attribute lists to the base together with two name strings.
        /// </summary>
        public Config() : base("ActaNova", "ActaNova", ConnectionAttrs, RuleAttrs) { }
        #endregion

        #region Methods
        protected override ConnectionBase CreateConnection(ConfigBase config)
        {
            return new Connection((Config)config);
        }

        /// <summary>
        /// Derives a 16-character hexadecimal code from GetHardwareKey and compares it with key,
        /// ignoring case. The hardware key is offset by constants into AH. Whether AH is odd
        /// decides which adjusted value goes to Lrotl and which to Lrotr, and the Lrotr result is
        /// bitwise inverted. The uint arithmetic wraps on overflow unless the project compiles with
        /// overflow checking.
        /// </summary>
        public override bool CheckSoftwareKey(string key)
        {
            uint UID = GetHardwareKey();
            uint AH = UID + 11 + 69727;
            uint hash, uns;
            hash = (AH % 2 != 0) ? Lrotl(AH + 10, 2) : Lrotl(AH, 2);
            uns = (AH % 2 != 0) ? ~Lrotr(AH, 4) : ~Lrotr(AH - 5, 4);
            // Each half is printed as exactly eight lowercase hex digits with leading zeros, so
            // 0x1F becomes 0000001f and the code is always 16 characters long.
            var code = string.Format("{0:x8}{1:x8}", hash, uns);
            return string.Compare(code, key, StringComparison.OrdinalIgnoreCase) == 0;
        }
        #endregion
    }
}
