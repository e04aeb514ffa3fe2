/*
 * Defines the Therefore configuration: the attribute names for connections and rules, a chain of
 * factories from Config to Connection, RuleSet and Rule, and a software key check. Each level
 * creates or copies the level below through base-class overrides, and reads or writes its own
 * attributes by case-insensitive label. A connection passes every attribute it receives on to its
 * Wrapper target.
 */
using System;
using System.Collections.Generic;
using DrareNo.Base;

namespace DrareNo.Therefore {
	internal class Config : ConfigBase {
		/// <summary>
		/// These labels are the ones the GetAttribute and SetAttribute overrides below recognise.
		/// </summary>
		private static readonly List<string> ConnectionAttrs = new List<string> {
			"server",
			"username",
			"password",
			"tenant"
		};

		private static readonly List<string> RuleAttrs = new List<string> {
			"path",
			"type"
		};

		public Config() : base(@"Therefore", @"Therefore", ConnectionAttrs, RuleAttrs) {
		}

		protected override ConnectionBase CreateConnection(ConfigBase config) {
			return new Connection((Config)config);
		}

		public override bool CheckSoftwareKey(string key) {
			// The expected key is two 8-digit hex halves, each chosen by parity. An odd value
			// builds them from hard+10 and hard, and an even value from hard and hard-5. The
			// 16-character result is compared ignoring case.
			var hard = GetHardwareKey() + 11u + 69688u;
			var upper = hard % 2 != 0 ? Lrotl(hard + 10, 2) : Lrotl(hard, 2);
			var lower = hard % 2 != 0 ? ~Lrotr(hard, 4) : ~Lrotr(hard - 5, 4);
			var soft = $"{upper:x8}{lower:x8}";
			return string.Compare(soft, key, StringComparison.OrdinalIgnoreCase) == 0;
		}

		public class Rule : RuleBase {
			internal string Path { get; set; }
			internal string ObjectType { get; set; }

			public Rule(ConfigBase config) : base(config) {
				Path = "";
				ObjectType = "";
			}

			public Rule(Rule rule) : base(rule) {
				Path = rule.Path;
				ObjectType = rule.ObjectType;
			}

			protected override string GetAttribute(string label) {
				if (label.Equals("path", StringComparison.InvariantCultureIgnoreCase)) return Path;
				// "type" reads back as null while ObjectType is "Document", the value SetAttribute
				// stores for a null or empty type, so that default is omitted. A new rule still
				// holds "" and returns "".
				if (label.Equals("type", StringComparison.InvariantCultureIgnoreCase)) return ObjectType != "Document" ? ObjectType : null;
				return null;
			}

			public override void SetAttribute(string label, string value) {
				if (label.Equals("path", StringComparison.InvariantCultureIgnoreCase)) Path = value;
				else if (label.Equals("type", StringComparison.InvariantCultureIgnoreCase)) ObjectType = string.IsNullOrEmpty(value) ? "Document" : value;
			}
		}

		public class RuleSet : RuleSetBase {
			internal Wrapper.Context Context;

			public RuleSet(ConfigBase config) : base(config) {
				Context = new Wrapper.Context();
			}

			public RuleSet(RuleSet ruleSet) : base(ruleSet) {
			}

			public override RuleBase CreateRule() {
				return new Rule(Config);
			}

			protected override RuleBase CopyRule(RuleBase rule) {
				return new Rule((Rule)rule);
			}
		}

		public class Connection : ConnectionBase {
			internal string Server { get; set; }
			internal string Username { get; set; }
			internal string Password { get; set; }
			internal string Tenant { get; set; }

			public Connection(Config config) : base(config) {
				Server = "";
				Username = "";
				Password = "";
				Tenant = "";
				// Each connection, copies included, gets its own Wrapper built from the config.
				Target = new Wrapper(config);
			}

			public Connection(Config config, Connection connection) : base(connection) {
				Server = connection.Server;
				Username = connection.Username;
				Password = connection.Password;
				Tenant = connection.Tenant;
				Target = new Wrapper(config);
			}

			public override RuleSetBase CreateRuleSet() {
				return new RuleSet(Config);
			}

			protected override RuleSetBase CopyRuleSet(RuleSetBase ruleSet) {
				return new RuleSet((RuleSet)ruleSet);
			}

			protected override string GetAttribute(string label) {
				if (label.Equals("server", StringComparison.InvariantCultureIgnoreCase)) return Server;
				if (label.Equals("username", StringComparison.InvariantCultureIgnoreCase)) return Username;
				// The password is held in plain form and encrypted only on the way out, while
				// SetAttribute decrypts it on the way in.
				if (label.Equals("password", StringComparison.InvariantCultureIgnoreCase)) return Crypto.Encrypt(Password);
				if (label.Equals("tenant", StringComparison.InvariantCultureIgnoreCase)) return Tenant;
				return null;
			}

			public override void SetAttribute(string label, string value) {
				// A null password leaves the stored one unchanged, but null is still forwarded.
				// Otherwise Target receives the decrypted value.
				if (label.Equals("server", StringComparison.InvariantCultureIgnoreCase)) Server = value;
				else if (label.Equals("username", StringComparison.InvariantCultureIgnoreCase)) Username = value;
				else if (label.Equals("password", StringComparison.InvariantCultureIgnoreCase)) { if (value != null) Password = value = Crypto.Decrypt(value); }
				else if (label.Equals("tenant", StringComparison.InvariantCultureIgnoreCase)) Tenant = value;
				// This runs for every label, including ones this class ignores.
				Target.SetParameter(label, value);
			}
		}
	}
}
