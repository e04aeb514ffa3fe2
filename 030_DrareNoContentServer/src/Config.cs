/*
 * Holds the settings for a content server: connection attributes (server, username, password) and
 * rule attributes, each read and written by label through GetAttribute and SetAttribute overrides.
 * The base class receives the two label lists, and the factory overrides build the chain Config to
 * Connection to RuleSet to Rule. A Connection forwards every attribute it is given to its Wrapper
 * target, and RuleSet gives each set its own Wrapper.Context. The file also checks a software key
 * against a value derived from the hardware key.
 */
using DrareNo.Base;
using System;
using System.Collections.Generic;

namespace DrareNo.ContentServer
{
    internal class Config : ConfigBase
    {
        public Config() : base("ContentServer", "Content Server", ConnectionAttrs, RuleAttrs)
        {
        }

        /// <summary>
        /// The cast assumes the base passes this same Config type; any other ConfigBase subtype
        /// throws InvalidCastException.
        /// </summary>
        protected override ConnectionBase CreateConnection(ConfigBase config)
        {
            return new Connection((Config)config);
        }

        /// <summary>
        /// The expected key is built from GetHardwareKey plus a fixed offset, and its parity picks
        /// which adjustment goes before each rotation. The two results are formatted as 8-digit
        /// lowercase hex, 16 characters in all. The comparison ignores case, so an uppercase key
        /// also matches.
        /// </summary>
        public override bool CheckSoftwareKey(string key)
        {
            // uint arithmetic is unchecked by default, so this sum and the later subtraction wrap
            // modulo 2^32 instead of throwing.
            uint keyData = GetHardwareKey() + 96u + 135224u;
            uint keyPart1 = ((keyData % 2u) != 0u) ? Lrotl(keyData + 5u, 4) : Lrotl(keyData + 0u, 4);
            uint keyPart2 = ((keyData % 2u) != 0u) ? Lrotr(keyData + 0u, 2) : Lrotr(keyData - 10u, 2);
            string testKey = string.Format("{0:x8}{1:x8}", keyPart1, keyPart2);
            return (string.Compare(testKey, key, StringComparison.OrdinalIgnoreCase) == 0);
        }

        /// <summary>
        /// Connection.GetAttribute and SetAttribute look labels up by index, so the order here (0
        /// server, 1 username, 2 password) must stay in step with them.
        /// </summary>
        static readonly List<string> ConnectionAttrs = new List<string>(new string[] {
            "server",
            "username",
            "password"
        });

        /// <summary>
        /// Rule.GetAttribute and SetAttribute match labels by index 0 to 6, so reordering this list
        /// changes which property each label reaches.
        /// </summary>
        static readonly List<string> RuleAttrs = new List<string>(new string[] {
            "name",
            "path",
            "type",
            "overwrite",
            "comment",
            "nickname",
            "anchor"
        });

        public class Rule : RuleBase
        {
            internal string Name { get; set; }
            internal string Path { get; set; }
            internal string ObjectType { get; set; }

            /// <summary>
            /// SetAttribute accepts only the strings 0 to 3, which it reads as Never, Always,
            /// Unless and IfNewer.
            /// </summary>
            internal ConfigBase.OverWrite Overwrite { get; set; }

            internal string Comment { get; set; }
            internal string Nickname { get; set; }
            internal string Anchor { get; set; }

            internal string DisplayPath { get; set; }

            public Rule(ConfigBase config) : base(config)
            {
                ObjectType = "";
                // The default Name equals the label "name", which GetAttribute treats as unset and
                // returns as null.
                Name = "name";
                Comment = "";
                Nickname = "";
                Path = "";
                DisplayPath = "";
                Anchor = "";
                Overwrite = ConfigBase.OverWrite.IfNewer;
            }

            /// <summary>
            /// Copies every rule property one field at a time; a property added to Rule must also
            /// be copied here.
            /// </summary>
            public Rule(Rule rule) : base(rule)
            {
                ObjectType = rule.ObjectType;
                Name = rule.Name;
                Comment = rule.Comment;
                Nickname = rule.Nickname;
                Path = rule.Path;
                DisplayPath = rule.DisplayPath;
                Anchor = rule.Anchor;
                Overwrite = rule.Overwrite;
            }

            protected override string GetAttribute(string label)
            {
                if (label.Equals(RuleAttrs[0], StringComparison.InvariantCultureIgnoreCase))
                    return (Name == RuleAttrs[0]) ? null : Name;
                if (label.Equals(RuleAttrs[1], StringComparison.InvariantCultureIgnoreCase))
                    return Path;
                if (label.Equals(RuleAttrs[2], StringComparison.InvariantCultureIgnoreCase))
                    return (ObjectType == "Document") ? null : ObjectType;
                if (label.Equals(RuleAttrs[3], StringComparison.InvariantCultureIgnoreCase))
                    return ((int)Overwrite).ToString();
                if (label.Equals(RuleAttrs[4], StringComparison.InvariantCultureIgnoreCase))
                    return Comment;
                if (label.Equals(RuleAttrs[5], StringComparison.InvariantCultureIgnoreCase))
                    return Nickname;
                if (label.Equals(RuleAttrs[6], StringComparison.InvariantCultureIgnoreCase))
                    return Anchor;
                return null;
            }

            public override void SetAttribute(string label, string value)
            {
                // An empty name or type falls back to the sentinel default, so GetAttribute
                // reports it as null again.
                if (label.Equals(RuleAttrs[0], StringComparison.InvariantCultureIgnoreCase))
                    Name = string.IsNullOrEmpty(value) ? RuleAttrs[0] : value;
                else if (label.Equals(RuleAttrs[1], StringComparison.InvariantCultureIgnoreCase))
                    Path = value;
                else if (label.Equals(RuleAttrs[2], StringComparison.InvariantCultureIgnoreCase))
                    ObjectType = string.IsNullOrEmpty(value) ? "Document" : value;
                else if (label.Equals(RuleAttrs[3], StringComparison.InvariantCultureIgnoreCase))
                {
                    // Any string other than 0 to 3 leaves Overwrite unchanged.
                    if (value.Equals("0"))
                        Overwrite = ConfigBase.OverWrite.Never;
                    else if (value.Equals("1"))
                        Overwrite = ConfigBase.OverWrite.Always;
                    else if (value.Equals("2"))
                        Overwrite = ConfigBase.OverWrite.Unless;
                    else if (value.Equals("3"))
                        Overwrite = ConfigBase.OverWrite.IfNewer;
                }
                else if (label.Equals(RuleAttrs[4], StringComparison.InvariantCultureIgnoreCase))
                    Comment = value;
                else if (label.Equals(RuleAttrs[5], StringComparison.InvariantCultureIgnoreCase))
                    Nickname = value;
                else if (label.Equals(RuleAttrs[6], StringComparison.InvariantCultureIgnoreCase))
                    Anchor = value;
            }
        }

        public class RuleSet : RuleSetBase
        {
            internal Wrapper.Context Context;

            public RuleSet(ConfigBase config) : base(config)
            {
                // Only this constructor creates a Context; the copy constructor assigns none
                // itself.
                Context = new Wrapper.Context();
            }

            public RuleSet(RuleSet ruleSet) : base(ruleSet)
            {
            }

            public override RuleBase CreateRule()
            {
                return new Rule(Config);
            }

            protected override RuleBase CopyRule(RuleBase rule)
            {
                return new Rule((Rule)rule);
            }
        }

        public class Connection : ConnectionBase
        {
            internal string Server { get; set; }
            internal string Username { get; set; }
            internal string Password { get; set; }

            public Connection(Config config) : base(config)
            {
                Server = "";
                Username = "";
                Password = "";
                // Each connection owns its own Wrapper, which receives every parameter through
                // SetAttribute.
                Target = new Wrapper(config);
            }

            public Connection(Config config, Connection connection) : base(connection)
            {
                Server = connection.Server;
                Username = connection.Username;
                Password = connection.Password;
                // A copy gets a fresh Wrapper rather than sharing the source connection's target.
                Target = new Wrapper(config);
            }

            public override RuleSetBase CreateRuleSet()
            {
                return new RuleSet(Config);
            }

            protected override RuleSetBase CopyRuleSet(RuleSetBase ruleSet)
            {
                return new RuleSet((RuleSet)ruleSet);
            }

            protected override string GetAttribute(string label)
            {
                if (label.Equals(ConnectionAttrs[0], StringComparison.InvariantCultureIgnoreCase))
                    return Server;
                if (label.Equals(ConnectionAttrs[1], StringComparison.InvariantCultureIgnoreCase))
                    return Username;
                // The password is held decrypted in memory and passed through Crypto.Encrypt only
                // when read by label.
                if (label.Equals(ConnectionAttrs[2], StringComparison.InvariantCultureIgnoreCase))
                    return Crypto.Encrypt(Password);
                return null;
            }

            public override void SetAttribute(string label, string value)
            {
                if (label.Equals(ConnectionAttrs[0], StringComparison.InvariantCultureIgnoreCase))
                    Server = value;
                else if (label.Equals(ConnectionAttrs[1], StringComparison.InvariantCultureIgnoreCase))
                    Username = value;
                else if (label.Equals(ConnectionAttrs[2], StringComparison.InvariantCultureIgnoreCase))
                {
                    // A null password leaves the stored Password unchanged, but null is still
                    // forwarded to the target below.
                    if (value != null)
                        Password = value = Crypto.Decrypt(value);
                }
                // Runs for every label, including unknown ones, so the target sees all parameters
                // whether or not a property matched.
                Target.SetParameter(label, value);
            }
        }
    }
}
