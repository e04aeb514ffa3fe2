/*
 * Holds the settings for the Laserfiche target. A Config names the labels that connections and
 * rules accept and builds Connection objects. Each connection owns its own Wrapper and passes
 * every attribute it sets on to that wrapper. Rules and rule sets are created and copied through
 * the base-class hooks, and rule attributes left at their defaults read back as null. Passwords
 * are decrypted when set and encrypted again when read, and ConfigApi exposes a Wrapper over a
 * fresh Config to COM.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DrareNo.Base;

namespace DrareNo.Laserfiche;

internal class Config : ConfigBase
{
    /// <summary>
    /// Labels a connection accepts; GetAttribute and SetAttribute in Connection test the same names
    /// case-insensitively, so a label added here needs a branch there too.
    /// </summary>
    private static readonly List<string> ConnectionAttrs = ["server", "database", "username", "password", "tenant"];
    /// <summary>
    /// Labels a rule accepts, matched case-insensitively by the branches in Rule.GetAttribute and
    /// Rule.SetAttribute.
    /// </summary>
    private static readonly List<string> RuleAttrs = ["path", "name", "type", "class", "overwrite"];

    public Config() : base("Laserfiche", "Laserfiche", ConnectionAttrs, RuleAttrs)
    { }

    protected override ConnectionBase CreateConnection(ConfigBase config)
    {
        return new Connection((Config)config);
    }

    public override bool CheckSoftwareKey(string key)
    {
        return true;
    }

    public class Rule : RuleBase
    {
        internal string? Path { get; set; }
        internal string? Name { get; set; }
        internal string? ObjectType { get; set; }
        internal string? ObjectClass { get; set; }
        internal OverWrite Overwrite { get; set; }

        /// <summary>
        /// "name" and "Document" act as default markers: GetAttribute reports them as null and
        /// SetAttribute restores them from an empty value, so an untouched rule keeps its defaults
        /// through a save and load.
        /// </summary>
        public Rule(ConfigBase config) : base(config)
        {
            Path = "";
            Name = "name";
            this.ObjectType = "Document";
            this.ObjectClass = "";
            Overwrite = OverWrite.Replace;
        }

        /// <summary>
        /// Copies every rule field, so a copied rule set keeps each rule's overwrite mode and
        /// object class.
        /// </summary>
        public Rule(Rule rule) : base(rule)
        {
            Path = rule.Path;
            Name = rule.Name;
            this.ObjectType = rule.ObjectType;
            this.ObjectClass = rule.ObjectClass;
            Overwrite = rule.Overwrite;
        }

        /// <summary>
        /// For example, Name "name" reads back as null, while Name "Invoice" reads back as
        /// "Invoice"; path and class are returned as stored, even when empty.
        /// </summary>
        protected override string? GetAttribute(string label)
        {
            if (label.Equals("path", System.StringComparison.InvariantCultureIgnoreCase))
                return Path;
            else if (label.Equals("name", System.StringComparison.InvariantCultureIgnoreCase))
                return Name != "name" ? Name : null;
            else if (label.Equals("type", System.StringComparison.InvariantCultureIgnoreCase))
                return this.ObjectType != "Document" ? this.ObjectType : null;
            else if (label.Equals("class", System.StringComparison.InvariantCultureIgnoreCase))
                return this.ObjectClass;
            else if (label.Equals("overwrite", System.StringComparison.InvariantCultureIgnoreCase))
                return Overwrite switch { OverWrite.Update => "0", OverWrite.Ignore => "2", OverWrite.Rename => "3", OverWrite.Never => "4", _ => "1" };
            else
                return null;
        }

        /// <summary>
        /// Labels that match no branch are ignored, and path and class are stored as given,
        /// including empty strings.
        /// </summary>
        public override void SetAttribute(string label, string value)
        {
            if (label.Equals("path", System.StringComparison.InvariantCultureIgnoreCase))
                Path = value;
            else if (label.Equals("name", System.StringComparison.InvariantCultureIgnoreCase))
                Name = string.IsNullOrEmpty(value) ? "name" : value;
            else if (label.Equals("type", System.StringComparison.InvariantCultureIgnoreCase))
                this.ObjectType = string.IsNullOrEmpty(value) ? "Document" : value;
            else if (label.Equals("class", System.StringComparison.InvariantCultureIgnoreCase))
                this.ObjectClass = value;
            else if (label.Equals("overwrite", System.StringComparison.InvariantCultureIgnoreCase))
            {
                // The codes name the modes the Wrapper and DlgRule know: 0 appends a version (Update),
                // 2 ignores, 3 increments the name (Rename), 4 never overwrites. Any other value,
                // including an empty one, is ignored and the previous Overwrite setting is kept.
                if (value.Equals("0"))
                    Overwrite = OverWrite.Update;
                else if (value.Equals("1"))
                    Overwrite = OverWrite.Replace;
                else if (value.Equals("2"))
                    Overwrite = OverWrite.Ignore;
                else if (value.Equals("3"))
                    Overwrite = OverWrite.Rename;
                else if (value.Equals("4"))
                    Overwrite = OverWrite.Never;
            }
        }
    }

    public class RuleSet : RuleSetBase
    {
        /// <summary>
        /// Every RuleSet, including one copied from another, gets a new Wrapper.Context, so a copy
        /// never shares context with its source.
        /// </summary>
        internal Wrapper.Context Context;

        public RuleSet(ConfigBase config) : base(config)
        {
            Context = new Wrapper.Context();
        }

        public RuleSet(RuleSet ruleSet) : base(ruleSet)
        {
            Context = new Wrapper.Context();
        }

        public override RuleBase CreateRule()
        {
            return new Rule(this.Config);
        }

        protected override RuleBase CopyRule(RuleBase rule)
        {
            return new Rule((Rule)rule);
        }
    }

    public class Connection : ConnectionBase
    {
        internal string? Server { get; set; }
        internal string? Database { get; set; }
        internal string? Username { get; set; }
        internal string? Password { get; set; }
        internal string? Tenant { get; set; }

        /// <summary>
        /// Starts every connection field as an empty string, so reads before any SetAttribute
        /// return "" rather than null.
        /// </summary>
        public Connection(Config config) : base(config)
        {
            Server = "";
            Database = "";
            Username = "";
            Password = "";
            Tenant = "";

            // Each connection builds its own Wrapper from the config, and SetAttribute forwards
            // values to this instance.
            Target = new Wrapper(config);
        }

        public Connection(Config config, Connection connection) : base(connection)
        {
            Server = connection.Server;
            Database = connection.Database;
            Username = connection.Username;
            Password = connection.Password;
            Tenant = connection.Tenant;

            // The copy gets a fresh Wrapper instead of the source's, so parameters set earlier on
            // the source are not carried over to it.
            Target = new Wrapper(config);
        }

        public override RuleSetBase CreateRuleSet()
        {
            return new RuleSet(this.Config);
        }

        protected override RuleSetBase CopyRuleSet(RuleSetBase ruleSet)
        {
            return new RuleSet((RuleSet)ruleSet);
        }

        protected override string? GetAttribute(string label)
        {
            if (label.Equals("server", System.StringComparison.InvariantCultureIgnoreCase))
                return Server;
            else if (label.Equals("database", System.StringComparison.InvariantCultureIgnoreCase))
                return Database;
            else if (label.Equals("username", System.StringComparison.InvariantCultureIgnoreCase))
                return Username;
            else if (label.Equals("password", System.StringComparison.InvariantCultureIgnoreCase))
                return Crypto.Encrypt(Password);
            else if (label.Equals("tenant", System.StringComparison.InvariantCultureIgnoreCase))
                return Tenant;
            else
                return null;
        }

        public override void SetAttribute(string label, string value)
        {
            if (label.Equals("server", System.StringComparison.InvariantCultureIgnoreCase))
                Server = value;
            else if (label.Equals("database", System.StringComparison.InvariantCultureIgnoreCase))
                Database = value;
            else if (label.Equals("username", System.StringComparison.InvariantCultureIgnoreCase))
                Username = value;
            else if (label.Equals("password", System.StringComparison.InvariantCultureIgnoreCase))
            {
                // A null value leaves Password unchanged. Otherwise value is replaced by the
                // decrypted text, so the wrapper receives plain text, not the encrypted string.
                if (value is not null)
                    Password = value = Crypto.Decrypt(value);
            }
            else if (label.Equals("tenant", System.StringComparison.InvariantCultureIgnoreCase))
                Tenant = value;

            // Runs for every label, including ones none of the branches above match, and only
            // after the local field has been updated.
            Target.SetParameter(label, value);
        }
    }
}

/// <summary>
/// With ClassInterfaceType.None, COM clients reach this class only through the interfaces it
/// implements.
/// </summary>
[ClassInterface(ClassInterfaceType.None)]
public class ConfigApi : ConfigBaseApi
{
    /// <summary>
    /// Each ConfigApi builds a new Config and hands the base class a Wrapper over it.
    /// </summary>
    public ConfigApi() : base(new Wrapper(new Config()))
    { }
}
