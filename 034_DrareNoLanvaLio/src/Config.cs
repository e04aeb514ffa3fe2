/*
 * Configures the LanvaLio integration by handing the base class its two names and the attribute
 * labels that connections and rules accept. Objects are built in a chain: Config creates a
 * Connection, a Connection creates RuleSets, and a RuleSet creates Rules. Each level also has a
 * copy path that clones its own settings. Connection and Rule read and write settings by label,
 * matching case-insensitively. Connection also pushes every written value to its Wrapper target
 * and fetches the OAuth user from that target when none is cached.
 */
using System;
using System.Collections.Generic;

namespace DrareNo.LanvaLio
{
    internal class Config : Base.ConfigBase
    {
        /// <summary>
        /// The static label lists are declared below, but static initializers finish before any
        /// instance constructor runs, so both lists are populated when passed here.
        /// </summary>
        public Config() : base("LanvaLio", "LanvaLio", ConnectionAttrs, RuleAttrs)
        {
        }

        protected override Base.ConnectionBase CreateConnection(Base.ConfigBase config)
        {
            // The cast expects this Config type; passing any other ConfigBase subclass throws
            // InvalidCastException.
            return new Connection((Config) config);
        }

        public override bool CheckSoftwareKey(string key)
        {
            return true;
        }

        /// <summary>
        /// Each list holds exactly the labels that the matching class's GetAttribute and
        /// SetAttribute recognize.
        /// </summary>
        private static readonly List<string> ConnectionAttrs = new List<string>() {"server", "database", "language", "oauthUser"};
        private static readonly List<string> RuleAttrs = new List<string>() {"name", "type"};

        public class Rule : Base.RuleBase
        {
            internal string Name { get; set; }
            internal string ObjectType { get; set; }

            public Rule(Base.ConfigBase config) : base(config)
            {
                // "name" and "Document" act as placeholder defaults that GetAttribute reports as
                // null. ObjectType starts as "" instead, so a fresh rule returns "" for "type"
                // until SetAttribute assigns it.
                ObjectType = "";
                Name = "name";
            }

            public Rule(Rule rule) : base(rule)
            {
                ObjectType = rule.ObjectType;
                Name = rule.Name;
            }

            protected override string GetAttribute(string label)
            {
                // Placeholder values read back as absent. After SetAttribute("name", ""), Name
                // holds "name" and this returns null.
                if (label.Equals("name", StringComparison.InvariantCultureIgnoreCase))
                    return Name != "name" ? Name : null;

                if (label.Equals("type", StringComparison.InvariantCultureIgnoreCase))
                    return ObjectType != "Document" ? ObjectType : null;

                // Any label other than "name" or "type" yields null.
                return null;
            }

            public override void SetAttribute(string label, string value)
            {
                // The two checks run independently, and a label matching neither is ignored
                // without error.
                if (label.Equals("name", StringComparison.InvariantCultureIgnoreCase))
                    Name = string.IsNullOrEmpty(value) ? "name" : value;

                if (label.Equals("type", StringComparison.InvariantCultureIgnoreCase))
                    ObjectType = string.IsNullOrEmpty(value) ? "Document" : value;
            }
            
        }

        public class RuleSet : Base.RuleSetBase
        {
            internal Wrapper.Context Context;

            public RuleSet(Base.ConfigBase config) : base(config)
            {
                Context = new Wrapper.Context();
            }

            public RuleSet(RuleSet ruleSet) : base(ruleSet)
            {
                // The copy gets a new Context rather than the source's, so no context state
                // carries over.
                Context = new Wrapper.Context();
            }

            public override Base.RuleBase CreateRule()
            {
                return new Rule(Config);
            }

            protected override Base.RuleBase CopyRule(Base.RuleBase rule)
            {
                return new Rule((Rule) rule);
            }
        }

        public class Connection : Base.ConnectionBase
        {
            private string _oauthUser;

            internal string Server { get; set; }

            internal string Database { get; set; }

            internal string Language { get; set; }

            public Connection(Config config) : base(config)
            {
                Server = "";
                Database = "";
                // Language defaults to "EN", while server and database start empty.
                Language = "EN";
                Target = new Wrapper(config);
            }

            /// <summary>
            /// The OAuth user is not copied, so the first "oauthUser" read on the copy asks its own
            /// new Wrapper.
            /// </summary>
            public Connection(Config config, Connection connection) : base(connection)
            {
                Server = connection.Server;
                Database = connection.Database;
                Language = connection.Language;
                Target = new Wrapper(config);
            }

            public string OauthUser
            {
                get => _oauthUser;
                set => _oauthUser = value;
            }

            public override Base.RuleSetBase CreateRuleSet()
            {
                return new RuleSet(Config);
            }

            protected override Base.RuleSetBase CopyRuleSet(Base.RuleSetBase ruleSet)
            {
                return new RuleSet((RuleSet) ruleSet);
            }

            protected override string GetAttribute(string label)
            {
                if (label.Equals("server", StringComparison.InvariantCultureIgnoreCase))
                    return Server;

                if (label.Equals("database", StringComparison.InvariantCultureIgnoreCase))
                    return Database;

                if (label.Equals("language", StringComparison.InvariantCultureIgnoreCase))
                    return Language;
                
                if (label.Equals("oauthUser", StringComparison.InvariantCultureIgnoreCase))
                {
                    // A null or empty cache triggers a lookup through Target.GetParameter, and the
                    // result is kept for later reads. If the lookup itself returns empty, the next
                    // read asks Target again.
                    if (string.IsNullOrEmpty(_oauthUser)) 
                        _oauthUser = Target.GetParameter("oauthUser");
                    return _oauthUser;
                }
                // Labels not listed in ConnectionAttrs return null.
                return null;
            }

            public override void SetAttribute(string label, string value)
            {
                if (label.Equals("server", StringComparison.InvariantCultureIgnoreCase))
                    Server = value;
                
                if (label.Equals("database", StringComparison.InvariantCultureIgnoreCase))
                    Database = value;
                
                if (label.Equals("language", StringComparison.InvariantCultureIgnoreCase))
                    Language = value;
                
                if (label.Equals("oauthUser", StringComparison.InvariantCultureIgnoreCase))
                    _oauthUser = value;
                
                // This runs for every label, including unmatched ones, so Target receives each
                // value even when no local property changes.
                Target.SetParameter(label, value);
            }
        }
    }
}
