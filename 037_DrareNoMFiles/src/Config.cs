/*
 * Models the M-Files settings as a tree: a Config holds Connections, each Connection holds
 * RuleSets, and each RuleSet holds Rules. Every level reads and writes its values by text label
 * through GetAttribute and SetAttribute, matching labels without regard to case. The factory and
 * copy overrides cast their arguments to the types declared here, so any other subclass passed in
 * throws InvalidCastException. Each Connection builds its own Wrapper from the config and forwards
 * every setting written to it. Config also checks a software key against a value derived from the
 * hardware key.
 */
using System;
using System.Collections.Generic;
using DrareNo.Base;

namespace DrareNo.MFiles
{
    internal class Config : Base.ConfigBase
    {
        /// <summary>
        /// RPC protocol sequence names, plus two gRPC variants; Connection starts with the TCP/IP
        /// one.
        /// </summary>
        public const string ProtocolTcpip = "ncacn_ip_tcp";
        public const string ProtocolSpx = "ncacn_spx";
        public const string ProtocolLpc = "ncalrpc";
        public const string ProtocolHttps = "ncacn_http";
        public const string ProtocolgRpc = "grpc";
        public const string ProtocolgRpcLocal = "grpc-local";

        /// <summary>
        /// Default endpoint per protocol. TCP/IP and SPX share the same port string, and the local
        /// one is a named endpoint rather than a port.
        /// </summary>
        public const string DefaultTcpipEndpoint = "2266";
        public const string DefaultSpxEndpoint = "2266";
        public const string DefaultLpcEndpoint = "MFServerCommon_F5EE352D-6A03-4866-9988-C69CEA2C39BF";
        public const string DefaultHttpsEndpoint = "4466";
        public const string DefaultgRpcEndpoint = "7766";

        /// <summary>
        /// Labels handed to the base class. Connection matches "authmode" against "authMode"
        /// without regard to case, so both spellings reach the same field.
        /// </summary>
        static readonly List<string> ConnectionAttrs = new List<string>() { "server", "protocol", "port", "database", "username", "password", "authmode" };
        static readonly List<string> RuleAttrs = new List<string> { "type", "class", "overwrite" };

        public Config() : base("MFiles", "M-Files", ConnectionAttrs, RuleAttrs)
        {
        }

        /// <summary>
        /// The cast throws InvalidCastException if the base passes a ConfigBase that is not this
        /// Config.
        /// </summary>
        protected override Base.ConnectionBase CreateConnection(Base.ConfigBase config)
        {
            return new Connection((Config)config);
        }

        public override bool CheckSoftwareKey(string key)
        {
            // uint arithmetic is unchecked by default, so a large hardware key wraps around
            // instead of throwing.
            uint i = GetHardwareKey() + 96u + 135235u;
            // The parity of i picks the adjustment. Odd values add 5 before Lrotl, and even values
            // subtract 10 before Lrotr. The other half of the pair is used unchanged.
            uint i_hi = (i % 2 != 0) ? Lrotl(i + 5, 4) : Lrotl(i, 4);
            uint i_lo = (i % 2 != 0) ? Lrotr(i, 2) : Lrotr(i - 10, 2);
            // Each half is written as eight zero-padded lowercase hex digits, so s is always 16
            // characters. The case-insensitive comparison lets an uppercase key match.
            string s = String.Format("{0:x8}{1:x8}", i_hi, i_lo);
            return String.Compare(s, key, StringComparison.OrdinalIgnoreCase) == 0;
        }

        public class Rule : Base.RuleBase
        {
            internal string ObjectType { get; set; }
            internal string ObjectClass { get; set; }
            internal Base.ConfigBase.OverWrite Overwrite { get; set; }

            public Rule(Base.ConfigBase config) : base(config)
            {
                ObjectType = "";
                ObjectClass = "";
                // A new rule starts with the Ignore overwrite policy.
                Overwrite = Base.ConfigBase.OverWrite.Ignore;
            }

            /// <summary>
            /// Copies the three rule settings; the base constructor receives the same rule for
            /// whatever it holds.
            /// </summary>
            public Rule(Rule rule) : base(rule)
            {
                ObjectType = rule.ObjectType;
                ObjectClass = rule.ObjectClass;
                Overwrite = rule.Overwrite;
            }

            /// <summary>
            /// Labels outside type, class and overwrite give null. A null label throws
            /// NullReferenceException.
            /// </summary>
            protected override string GetAttribute(string label)
            {
                if (label.Equals("type", StringComparison.InvariantCultureIgnoreCase))
                {
                    return ObjectType;
                }
                if (label.Equals("class", StringComparison.InvariantCultureIgnoreCase))
                {
                    return ObjectClass;
                }
                if (label.Equals("overwrite", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Written as the code the Wrapper offers ("0;1;2;4"), the form SetAttribute reads back.
                    return Overwrite == Base.ConfigBase.OverWrite.Update ? "4"
                        : Overwrite == Base.ConfigBase.OverWrite.Rename ? "2"
                        : Overwrite == Base.ConfigBase.OverWrite.Ignore ? "1" : "0";
                }
                return null;
            }

            public override void SetAttribute(string label, string value)
            {
                // ObjectType and ObjectClass are stored as given, null included, with no check
                // against the listed labels.
                if (label.Equals("type", StringComparison.InvariantCultureIgnoreCase))
                {
                    ObjectType = value;
                }
                else if (label.Equals("class", StringComparison.InvariantCultureIgnoreCase))
                {
                    ObjectClass = value;
                }
                else if (label.Equals("overwrite", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Only the offered codes "0", "1", "2" and "4" map to a policy; any other string
                    // leaves Overwrite unchanged. A null value throws here.
                    if (value.Equals("0"))
                    {
                        Overwrite = Base.ConfigBase.OverWrite.Never;
                    }
                    else if (value.Equals("1"))
                    {
                        Overwrite = Base.ConfigBase.OverWrite.Ignore;
                    }
                    else if (value.Equals("2"))
                    {
                        Overwrite = Base.ConfigBase.OverWrite.Rename;
                    }
                    else if (value.Equals("4"))
                    {
                        Overwrite = Base.ConfigBase.OverWrite.Update;
                    }
                }
            }
        }

        public class RuleSet : Base.RuleSetBase
        {
            /// <summary>
            /// Only the constructor that takes a config creates a Context.
            /// </summary>
            internal Wrapper.Context Context;

            public RuleSet(Base.ConfigBase config) : base(config)
            {
                Context = new Wrapper.Context();
            }

            public RuleSet(Config.RuleSet ruleSet) : base(ruleSet)
            {
            }

            /// <summary>
            /// New rules get this rule set's Config, so they share the owning configuration.
            /// </summary>
            public override Base.RuleBase CreateRule()
            {
                return new Config.Rule(this.Config);
            }

            /// <summary>
            /// A copy of a rule that is not a Config.Rule fails at the cast.
            /// </summary>
            protected override Base.RuleBase CopyRule(Base.RuleBase rule)
            {
                return new Config.Rule((Config.Rule)rule);
            }
        }

        public class Connection : Base.ConnectionBase
        {
            internal string Server { get; set; }
            internal string Protocol { get; set; }
            internal string Port { get; set; }
            internal string AuthMode { get; set; }
            internal string Username { get; set; }
            internal string Password { get; set; }
            internal string Database { get; set; }

            /// <summary>
            /// A fresh connection defaults to TCP/IP on port "2266" with AuthMode "0" and empty
            /// credentials, server and database.
            /// </summary>
            public Connection(Config config)
                : base(config)
            {
                Server = "";
                Protocol = ProtocolTcpip;
                Port = DefaultTcpipEndpoint;
                AuthMode = "0";
                Username = "";
                Password = "";
                Database = "";
                this.Target = new Wrapper(config);
            }

            /// <summary>
            /// Values come from the given connection, but the Wrapper is built anew from config, so
            /// the copy does not share the source's Target.
            /// </summary>
            public Connection(Config config, Config.Connection connection) : base(connection)
            {
                this.Server = connection.Server;
                this.Protocol = connection.Protocol;
                this.Port = connection.Port;
                this.AuthMode = connection.AuthMode;
                this.Username = connection.Username;
                this.Password = connection.Password;
                this.Database = connection.Database;
                this.Target = new Wrapper(config);
            }

            public override Base.RuleSetBase CreateRuleSet()
            {
                return new Config.RuleSet(this.Config);
            }

            protected override Base.RuleSetBase CopyRuleSet(Base.RuleSetBase ruleSet)
            {
                return new Config.RuleSet((Config.RuleSet)ruleSet);
            }

            /// <summary>
            /// An unknown label returns null. The password is returned encrypted, matching the form
            /// SetAttribute decrypts.
            /// </summary>
            protected override string GetAttribute(string label)
            {
                if (label.Equals("server", StringComparison.InvariantCultureIgnoreCase))
                {
                    return this.Server;
                }
                if (label.Equals("protocol", StringComparison.InvariantCultureIgnoreCase))
                {
                    return this.Protocol;
                }
                if (label.Equals("port", StringComparison.InvariantCultureIgnoreCase))
                {
                    return this.Port;
                }
                if (label.Equals("database", StringComparison.InvariantCultureIgnoreCase))
                {
                    return this.Database;
                }
                if (label.Equals("username", StringComparison.InvariantCultureIgnoreCase))
                {
                    return this.Username;
                }
                if (label.Equals("password", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Crypto.Encrypt runs on every read, so the stored Password stays in its
                    // decrypted form.
                    return Crypto.Encrypt(this.Password);
                }
                if (label.Equals("authMode", StringComparison.InvariantCultureIgnoreCase))
                {
                    return this.AuthMode;
                }
                return null;
            }

            /// <summary>
            /// Each branch stores the value; the call at the end then passes the label and value on
            /// to the Wrapper, known label or not.
            /// </summary>
            public override void SetAttribute(string label, string value)
            {
                if (label.Equals("server", StringComparison.InvariantCultureIgnoreCase))
                {
                    this.Server = value;
                }
                else if (label.Equals("protocol", StringComparison.InvariantCultureIgnoreCase))
                {
                    this.Protocol = value;
                }
                else if (label.Equals("port", StringComparison.InvariantCultureIgnoreCase))
                {
                    this.Port = value;
                }
                else if (label.Equals("database", StringComparison.InvariantCultureIgnoreCase))
                {
                    this.Database = value;
                }
                else if (label.Equals("username", StringComparison.InvariantCultureIgnoreCase))
                {
                    this.Username = value;
                }
                else if (label.Equals("password", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Assigning back to value makes Target receive the decrypted password. When
                    // value is null, Password keeps its old value while null is still forwarded.
                    if (value != null)
                        this.Password = value = Crypto.Decrypt(value);
                }
                else if (label.Equals("authMode", StringComparison.InvariantCultureIgnoreCase))
                {
                    this.AuthMode = value;
                }

                // This runs for every label, so unknown labels reach the Wrapper even though no
                // field changes.
                Target.SetParameter(label, value);
            }
        }
    }
}
