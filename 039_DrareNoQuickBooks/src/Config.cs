/*
 * Defines the QuickBooks connector's configuration: which connection and rule attributes exist,
 * and how each one is read and written as a string. Config creates Connections, each Connection
 * creates RuleSets, and each RuleSet creates Rules, with copy constructors to duplicate each
 * level. A Connection keeps its attributes as properties and also forwards every write to its
 * Wrapper target. Passwords are held decrypted in memory and encrypted only when read back out.
 */
using System;
using System.Collections.Generic;
using DrareNo.Base;

namespace DrareNo.QuickBooks
{
    class Config : ConfigBase
    {
        public Config() : base("QuickBooks", "QuickBooks", ConnectionAttrs, RuleAttrs) { }

        /// <summary>
        /// These labels must match those handled in Connection.GetAttribute and SetAttribute.
        /// </summary>
        static readonly List<string> ConnectionAttrs = new List<string> { "server", "username", "password", "companyname" };
        /// <summary>
        /// These labels are matched case-insensitively by Rule.GetAttribute and SetAttribute.
        /// </summary>
        static readonly List<string> RuleAttrs = new List<string> { "name", "type" };

        protected override ConnectionBase CreateConnection(ConfigBase config)
        {
            return new Connection(config);
        }

        public override bool CheckSoftwareKey(string key)
        {
            return true;
        }

        public class Rule : RuleBase
        {
            internal string Name { get; set; }
            internal string ObjectType { get; set; }

            public Rule(ConfigBase config) : base(config)
            {
                // These are the defaults that GetAttribute reports as null and that SetAttribute
                // restores from null or empty input.
                Name = "name";
                ObjectType = ObjectTypes.Items;
            }
            public Rule(Rule rule) : base(rule)
            {
                Name = rule.Name;
                ObjectType = rule.ObjectType;
            }
            protected override string GetAttribute(string label)
            {
                // Returns null when a value equals its default, so the default round-trips: a Name
                // of "name" reads as null, and writing null or "" sets it back to "name".
                if(label.Equals("name", StringComparison.InvariantCultureIgnoreCase))
                    return (Name != "name" ? Name : null);
                if(label.Equals("type", StringComparison.InvariantCultureIgnoreCase))
                    return (ObjectType != ObjectTypes.Items ? ObjectType : null);
                return null;
            }
            public override void SetAttribute(string label, string value)
            {
                if(label.Equals("name", StringComparison.InvariantCultureIgnoreCase))
                    Name = string.IsNullOrEmpty(value) ? "name" : value;
                if(label.Equals("type", StringComparison.InvariantCultureIgnoreCase))
                    ObjectType = string.IsNullOrEmpty(value) ? ObjectTypes.Items : value;
            }
            public class ObjectTypes
            {
                public static readonly string Document = "Document";
                public static readonly string Folder = "Folder";
                /// <summary>The default: a bill with item lines, the first type the wrapper lists.</summary>
                public static readonly string Items = "Items";
            }
        }

        public class RuleSet : RuleSetBase
        {
            /// <summary>
            /// Only the config-based constructor sets this; the copy constructor leaves it
            /// unassigned.
            /// </summary>
            internal Wrapper.Context Context;

            public RuleSet(ConfigBase config) : base(config) { Context = new Wrapper.Context(); }
            public RuleSet(RuleSetBase ruleSet) : base(ruleSet) { }
            public override RuleBase CreateRule() { return new Rule(Config); }
            protected override RuleBase CopyRule(RuleBase rule) { return new Rule((Rule)rule); }
        }

        public class Connection : ConnectionBase
        {
            internal string Server { get; set; }
            internal string Username { get; set; }
            internal string Password { get; set; }
            internal string CompanyName { get; set; }

            public Connection(ConfigBase config) : base(config)
            {
                Server = "";
                Username = "";
                Password = "";
                CompanyName = "";
                // Each connection gets its own Wrapper as Target, and SetAttribute forwards every
                // label it receives to it.
                Target = new Wrapper(config);
            }
            public Connection(ConfigBase config, Connection connection) : base(connection)
            {
                Server = connection.Server;
                Username = connection.Username;
                Password = connection.Password;
                CompanyName = connection.CompanyName;
                // The copy builds a new Wrapper rather than sharing the source's, and this
                // constructor does not push the copied properties into it.
                Target = new Wrapper(config);
            }
            public override RuleSetBase CreateRuleSet() { return new RuleSet(Config); }
            protected override RuleSetBase CopyRuleSet(RuleSetBase ruleSet) { return new RuleSet((RuleSet)ruleSet); }

            protected override string GetAttribute(string label)
            {
                if(label.Equals("server", StringComparison.InvariantCultureIgnoreCase)) return Server;
                if(label.Equals("username", StringComparison.InvariantCultureIgnoreCase)) return Username;
                // The password is kept in plain text and encrypted only on the way out, which
                // mirrors the decryption in SetAttribute.
                if(label.Equals("password", StringComparison.InvariantCultureIgnoreCase)) return Crypto.Encrypt(Password);
                if (label.Equals("companyname", StringComparison.InvariantCultureIgnoreCase)) return CompanyName;
                return null;
            }
            public override void SetAttribute(string label, string value)
            {
                if (label.Equals("server", StringComparison.InvariantCultureIgnoreCase)) Server = value;
                if (label.Equals("username", StringComparison.InvariantCultureIgnoreCase)) Username = value;
                // The "server" and "username" labels fall through to the password test, which
                // fails for them, so only "companyname" and "password" are mutually exclusive
                // here.
                if (label.Equals("companyname", StringComparison.InvariantCultureIgnoreCase)) CompanyName = value;
                else if (label.Equals("password", StringComparison.InvariantCultureIgnoreCase)) if (value != null) Password = value = Crypto.Decrypt(value);

                // This runs for every label, including unrecognised ones, after any password
                // decryption.
                Target.SetParameter(label, value);
            }
        }
    }
}
