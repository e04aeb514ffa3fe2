using System;
using System.Collections.Generic;

namespace DrareNo.Evernote
{
    /// <summary>
    /// A connection signs in as a saved login (oauthUser); each rule creates a note in its notebook
    /// (the notebook's guid), titled by the rule's name expression, with the rule's fields as its text
    /// and the object's files attached.
    /// </summary>
    internal class Config : Base.ConfigBase
    {
        private static readonly List<string> ConnectionAttrs = new List<string>() {"oauthUser"};
        private static readonly List<string> RuleAttrs = new List<string>() {"name", "notebook"};

        public Config() : base("Evernote", "Evernote", ConnectionAttrs, RuleAttrs)
        {
        }

        protected override Base.ConnectionBase CreateConnection(Base.ConfigBase config)
        {
            return new Connection((Config) config);
        }

        public class Rule : Base.RuleBase
        {
            /// <summary>The guid of the notebook the notes go to.</summary>
            internal string Notebook { get; set; }

            public Rule(Base.ConfigBase config) : base(config)
            {
                Name = "";
                Notebook = "";
            }

            public Rule(Rule rule) : base(rule)
            {
                Name = rule.Name;
                Notebook = rule.Notebook;
            }

            protected override string GetAttribute(string label)
            {
                if (label.Equals("name", StringComparison.InvariantCultureIgnoreCase))
                    return Name;

                if (label.Equals("notebook", StringComparison.InvariantCultureIgnoreCase))
                    return Notebook;

                return null;
            }

            public override void SetAttribute(string label, string value)
            {
                if (label.Equals("name", StringComparison.InvariantCultureIgnoreCase))
                    Name = value ?? "";

                if (label.Equals("notebook", StringComparison.InvariantCultureIgnoreCase))
                    Notebook = value ?? "";
            }
        }

        public class RuleSet : Base.RuleSetBase
        {
            public RuleSet(Base.ConfigBase config) : base(config)
            {
            }

            public RuleSet(RuleSet ruleSet) : base(ruleSet)
            {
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
            public Connection(Config config) : base(config)
            {
                Target = new Wrapper(config);
            }

            public Connection(Config config, Connection connection) : base(connection)
            {
                OauthUser = connection.OauthUser;
                Target = new Wrapper(config);
                Target.SetParameter("oauthUser", OauthUser);
            }

            public string OauthUser { get; set; }

            public override Base.RuleSetBase CreateRuleSet()
            {
                return new RuleSet(Config);
            }

            protected override Base.RuleSetBase CopyRuleSet(Base.RuleSetBase ruleSet)
            {
                return new RuleSet((RuleSet) ruleSet);
            }

            /// <summary>With no saved login set, the one the wrapper signed in as.</summary>
            protected override string GetAttribute(string label)
            {
                if (label.Equals("oauthUser", StringComparison.InvariantCultureIgnoreCase))
                {
                    if (string.IsNullOrEmpty(OauthUser))
                        OauthUser = Target.GetParameter("oauthUser");
                    return OauthUser;
                }
                return null;
            }

            /// <summary>Every label is handed on to the wrapper too.</summary>
            public override void SetAttribute(string label, string value)
            {
                if (label.Equals("oauthUser", StringComparison.InvariantCultureIgnoreCase))
                    OauthUser = value;

                Target.SetParameter(label, value);
            }
        }
    }
}
