using System;
using System.Collections.Generic;

namespace DrareNo.FTP
{
    /// <summary>The transfer protocol, in the order the connection dialog lists them.</summary>
    public enum Protocol
    {
        Ftp = 0,
        Ftps = 1,
        Sftp = 2
    }

    /// <summary>How an SFTP connection logs in (FTP and FTPS use the password).</summary>
    public enum AuthenticationMode
    {
        Password = 0,
        Key = 1,
        Certificate = 2
    }

    internal class Config : Base.ConfigBase
    {
        /// <summary>
        /// Attribute labels handed to the base class; they are the Wrapper's parameter labels, so
        /// Connection.SetAttribute hands each on to the Wrapper unchanged.
        /// </summary>
        static readonly List<string> ConnectionAttrs = new List<string> { "protocol", "server", "port", "hostkeyfingerprint", "username", "authmode", "password", "keypath", "certpath", "disablestricthostkeyverification" };
        static readonly List<string> RuleAttrs = new List<string> { "type", "name", "path", "overwrite" };

        public Config() : base("FTP", "FTP", ConnectionAttrs, RuleAttrs)
        {
        }

        protected override Base.ConnectionBase CreateConnection(Base.ConfigBase config)
        {
            return new Connection((Config)config);
        }

        public class Rule : Base.RuleBase
        {
            /// <summary>"folder" or "document".</summary>
            internal string ObjectType { get; set; }
            internal Base.ConfigBase.OverWrite Overwrite { get; set; }

            /// <summary>The overwrite codes offered by Wrapper.GetParameter("overwrite.*"): 0 keeps (reuses a folder, leaves a file), 1 renames, 2 replaces.</summary>
            internal static readonly Base.ConfigBase.OverWrite[] Codes = { OverWrite.Yes, OverWrite.Rename, OverWrite.Replace };

            public Rule(Base.ConfigBase config) : base(config)
            {
                ObjectType = "document";
                Name = "";
                Path = "";
                Overwrite = OverWrite.Yes;
            }

            public Rule(Rule rule) : base(rule)
            {
                ObjectType = rule.ObjectType;
                Name = rule.Name;
                Path = rule.Path;
                Overwrite = rule.Overwrite;
            }

            protected override string GetAttribute(string label)
            {
                switch (label.ToLowerInvariant())
                {
                    case "type": return ObjectType;
                    case "name": return Name;
                    case "path": return Path;
                    case "overwrite": return Array.IndexOf(Codes, Overwrite).ToString();
                }
                return null;
            }

            public override void SetAttribute(string label, string value)
            {
                switch (label.ToLowerInvariant())
                {
                    case "type":
                        ObjectType = value ?? "document";
                        break;
                    case "name":
                        Name = value ?? "";
                        break;
                    case "path":
                        Path = value ?? "";
                        break;
                    case "overwrite":
                        // Another code leaves the mode unchanged.
                        if (int.TryParse(value, out var code) && code >= 0 && code < Codes.Length)
                            Overwrite = Codes[code];
                        break;
                }
            }
        }

        public class RuleSet : Base.RuleSetBase
        {
            internal Wrapper.Context Context = new Wrapper.Context();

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
                return new Rule((Rule)rule);
            }
        }

        public class Connection : Base.ConnectionBase
        {
            internal Protocol Protocol { get; set; }
            internal string Host { get; set; }
            internal int Port { get; set; }
            internal string HostKeyFingerprint { get; set; }
            internal string Username { get; set; }
            internal AuthenticationMode AuthenticationMode { get; set; }
            internal string Password { get; set; }
            internal string KeyPath { get; set; }
            internal string CertificatePath { get; set; }
            internal bool DisableStrictHostKeyVerification { get; set; }

            public Connection(Config config) : base(config)
            {
                Host = "";
                HostKeyFingerprint = "";
                Username = "";
                Password = "";
                KeyPath = "";
                CertificatePath = "";
                Target = new Wrapper(config);
            }

            public override Base.RuleSetBase CreateRuleSet()
            {
                return new RuleSet(Config);
            }

            protected override Base.RuleSetBase CopyRuleSet(Base.RuleSetBase ruleSet)
            {
                return new RuleSet((RuleSet)ruleSet);
            }

            /// <summary>Protocol and authmode are written as numbers, the form the Wrapper reads.</summary>
            protected override string GetAttribute(string label)
            {
                switch (label.ToLowerInvariant())
                {
                    case "protocol": return ((int)Protocol).ToString();
                    case "server": return Host;
                    case "port": return Port.ToString();
                    case "hostkeyfingerprint": return HostKeyFingerprint;
                    case "username": return Username;
                    case "authmode": return ((int)AuthenticationMode).ToString();
                    case "password": return Base.Crypto.Encrypt(Password);
                    case "keypath": return KeyPath;
                    case "certpath": return CertificatePath;
                    // Written only when set: the Wrapper takes any value as "on".
                    case "disablestricthostkeyverification": return DisableStrictHostKeyVerification ? true.ToString() : null;
                }
                return null;
            }

            /// <summary>Keeps the value and hands it on to the Wrapper (the password decrypted).</summary>
            public override void SetAttribute(string label, string value)
            {
                switch (label.ToLowerInvariant())
                {
                    case "protocol":
                        Protocol = (Protocol)Convert.ToInt32(value);
                        break;
                    case "server":
                        Host = value ?? "";
                        break;
                    case "port":
                        Port = int.TryParse(value, out var port) ? port : 0;
                        break;
                    case "hostkeyfingerprint":
                        HostKeyFingerprint = value ?? "";
                        break;
                    case "username":
                        Username = value ?? "";
                        break;
                    case "authmode":
                        AuthenticationMode = (AuthenticationMode)Convert.ToInt32(value);
                        break;
                    case "password":
                        if (value != null)
                            value = Base.Crypto.Decrypt(value);
                        Password = value ?? "";
                        break;
                    case "keypath":
                        KeyPath = value ?? "";
                        break;
                    case "certpath":
                        CertificatePath = value ?? "";
                        break;
                    case "disablestricthostkeyverification":
                        DisableStrictHostKeyVerification = value != null;
                        break;
                }
                Target.SetParameter(label, value);
            }
        }
    }
}
