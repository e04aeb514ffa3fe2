using System;
using System.Collections.Generic;
using DrareNo.Base;

namespace DrareNo.FileNet
{
	/// <summary>
	/// FileNet connector configuration. It adds connection and rule attributes and the licence key
	/// check to the shared base.
	/// </summary>
	class Config : Base.ConfigBase
	{
		/// <summary>
		/// These names must match the labels handled in Connection.GetAttribute and
		/// Connection.SetAttribute, or the values will not be read or written.
		/// </summary>
		private static readonly List<string> ConnectionAttrs = new List<string>()
		{
			"server", "database", "username", "password", "transactional"
		};
		/// <summary>
		/// These names must match the labels handled in Rule.GetAttribute and Rule.SetAttribute.
		/// </summary>
		private static readonly List<string> RuleAttrs = new List<string>()
		{
			"name", "path", "type", "class", "anchor", "checkin", "overwrite", "autoClassify"
		};
 
 		/// <summary>
 		/// Storage rule for one document: folder path, object type and class, check-in, overwrite
 		/// mode and auto-classification.
 		/// </summary>
 		public class Rule : Base.RuleBase
		{
			internal string Name { get; set; }
			internal string Path { get; set; }
			internal string ObjectType { get; set; }
			internal string ObjectClass { get; set; }
			private int _anchor;
			internal int Anchor { get { return _anchor; } set { _anchor = value; } }
			private int _checkin;
			internal int Checkin { get { return _checkin; } set { _checkin = value; } }
			internal bool AutoClassify { get; set; }
			internal OverWrite Overwrite { get; set; }

			//description:	Konstruiranje oznake
			//ulaz:			/
			//izlaz:		konstruirana oznaka
			public Rule(Base.ConfigBase config) : base(config)
			{
				Name = "name";
				Path = "";
				ObjectType = "Document";
				ObjectClass = "";
				_anchor = 0;
				_checkin = 0;
				Overwrite = OverWrite.True;
				AutoClassify = false;
			}

			//description:	Konstruiranje oznake kao kopije druge oznake
			//ulaz:			konstruirana oznaka
			//izlaz:		replika konstruirane oznake
			public Rule(Rule rule) : base(rule)
			{
				Name = rule.Name;
				Path = rule.Path;
				ObjectType = rule.ObjectType;
				ObjectClass = rule.ObjectClass;
				_anchor = rule._anchor;
				_checkin = rule._checkin;
				Overwrite = rule.Overwrite;
				AutoClassify = rule.AutoClassify;
			}
 
			//description:	Dohvat vrijednosti atributa po nazivu
			//ulaz:			/
			//izlaz:		vrijednost atributa oznake
			//napomena:		funkcija koja je nadjacana u izvedenim razredima
			//				i obavlja pretvorbu u kontekstno zavisan podatak
			protected override string GetAttribute(string label)
			{
				if (label.Equals("name", StringComparison.InvariantCultureIgnoreCase))
					return Name == "name" ? null : Name;
				else if (label.Equals("path", StringComparison.InvariantCultureIgnoreCase))
					return Path;
				else if (label.Equals("type", StringComparison.InvariantCultureIgnoreCase))
					return ObjectType == "Document" ? null : ObjectType;
				else if (label.Equals("class", StringComparison.InvariantCultureIgnoreCase))
					return ObjectClass;
				else if (label.Equals("anchor", StringComparison.InvariantCultureIgnoreCase))
					return _anchor.ToString();
				else if (label.Equals("checkin", StringComparison.InvariantCultureIgnoreCase))
					return _checkin.ToString();
				else if (label.Equals("overwrite", StringComparison.InvariantCultureIgnoreCase))
					return ((int)Overwrite).ToString();
				else if (label.Equals("autoClassify", StringComparison.InvariantCultureIgnoreCase))
					return AutoClassify == false ? "0" : "1";
				else
					return null;
			}
 
			//description:	Postavljanje atributa vrijednosti oznake po nazivu
			//ulaz:			vrijednost atributa oznake kao string
			//izlaz:		/
			//napomena:		funkcija koja je preklapana u izvedenim razredima
			//				i obavlja upis kontekstno zavisnog podatka
			public override void SetAttribute(string label, string value)
			{
				if (label.Equals("name", StringComparison.InvariantCultureIgnoreCase))
					Name = string.IsNullOrEmpty(value) ? "name" : value;
				else if (label.Equals("path", StringComparison.InvariantCultureIgnoreCase))
					Path = value ?? "";
				else if (label.Equals("type", StringComparison.InvariantCultureIgnoreCase))
					ObjectType = string.IsNullOrEmpty(value) ? "Document" : value;
				else if (label.Equals("class", StringComparison.InvariantCultureIgnoreCase))
					ObjectClass = value;
				else if (label.Equals("anchor", StringComparison.InvariantCultureIgnoreCase))
					int.TryParse(value, out _anchor);
				else if (label.Equals("checkin", StringComparison.InvariantCultureIgnoreCase))
					int.TryParse(value, out _checkin);
				else if (label.Equals("overwrite", StringComparison.InvariantCultureIgnoreCase))
				{
					// Only "0" to "3" are mapped. Any other value, or none, leaves Overwrite unchanged.
					if (value == null)
						return;
					else if (value.Equals("0"))
						Overwrite = OverWrite.False;
					else if (value.Equals("1"))
						Overwrite = OverWrite.True;
					else if (value.Equals("2"))
						Overwrite = OverWrite.Append;
					else if (value.Equals("3"))
						Overwrite = OverWrite.Unique;
				}
				else if (label.Equals("autoClassify", StringComparison.InvariantCultureIgnoreCase))
					AutoClassify = string.IsNullOrEmpty(value) == false && value.Equals("1", StringComparison.InvariantCultureIgnoreCase);
			}
		}
 
		/// <summary>
		/// Rule collection. Its only role here is to create rules and copy them as this connector's
		/// Rule type.
		/// </summary>
		public class RuleSet : Base.RuleSetBase
		{
			internal Wrapper.Context Context;

			public RuleSet(Base.ConfigBase config) : base(config)
			{
				Context = new Wrapper.Context();
			}

			//description:	Konstruiranje skupa oznaka kao kopije drugog skupa oznaka
			//ulaz:			konstruirani skup oznaka
			//izlaz:		replika konstruiranog skupa oznaka
			public RuleSet(RuleSet ruleSet) : base(ruleSet)
			{
			}

			public override Base.RuleBase CreateRule()
			{
				return new Rule(Config);
			}
 
			protected override Base.RuleBase CopyRule(Base.RuleBase rule)
			{
				// The cast assumes every rule in the set was made by CreateRule above.
				return new Rule((Rule)rule);
			}
		}
 
 
		public class Connection : Base.ConnectionBase
		{
			internal string Server { get; set; }
			internal string Database { get; set; }
			internal string Username { get; set; }
			internal string Password { get; set; }
			private bool _transactional;
			internal bool Transactional { get { return _transactional; } set { _transactional = value; } }

			public Connection(Config config) : base(config)
			{
				Server = "";
				Database = "";
				Username = "";
				Password = "";
				_transactional = false;
				// Each connection gets its own Wrapper, and the copy constructor builds a new one
				// as well, so copies never share a target.
				Target = new Wrapper(config);
			}
 
			//description:	Konstruiranje konekcije kao kopije druge konekcije
			//ulaz:			konstruirana konekcija, konstruirana konektorska izvedba
			//izlaz:		replika konstruirane konekcije
			public Connection(Config config, Connection connection) : base(connection)
			{
				Server = connection.Server;
				Database = connection.Database;
				Username = connection.Username;
				Password = connection.Password;
				_transactional = connection._transactional;
				Target = new Wrapper(config);
			}
 
			public override Base.RuleSetBase CreateRuleSet()
			{
				return new RuleSet(Config);
			}
 
			protected override Base.RuleSetBase CopyRuleSet(Base.RuleSetBase ruleSet)
			{
				return new RuleSet((RuleSet)(ruleSet));
			}
 
			//description:	Dohvat vrijednosti atributa po nazivu
			//ulaz:			/
			//izlaz:		vrijednost atributa konekcije
			//napomena:		funkcija koja je nadjacana u izvedenim razredima
			//				i obavlja pretvorbu u kontekstno zavisan podatak
			protected override string GetAttribute(string label)
			{
				if (label.Equals("server", StringComparison.InvariantCultureIgnoreCase))
					return Server;
				else if (label.Equals("database", StringComparison.InvariantCultureIgnoreCase))
					return Database;
				else if (label.Equals("username", StringComparison.InvariantCultureIgnoreCase))
					return Username;
				else if (label.Equals("password", StringComparison.InvariantCultureIgnoreCase))
					return Crypto.Encrypt(Password);
				else if (label.Equals("transactional", StringComparison.InvariantCultureIgnoreCase))
					return _transactional == false ? "0" : "1";
				else
					return null;
			}
 
			//description:	Postavljanje atributa vrijednosti konekcije po nazivu
			//ulaz:			vrijednost atributa konekcije
			//izlaz:		/
			//napomena:		funkcija koja je preklapana u izvedenim razredima
			//				i obavlja upis kontekstno zavisnog podatka
			public override void SetAttribute(string label, string value)
			{
				if (label.Equals("server", StringComparison.InvariantCultureIgnoreCase))
					Server = value;
				else if (label.Equals("database", StringComparison.InvariantCultureIgnoreCase))
					Database = value;
				else if (label.Equals("username", StringComparison.InvariantCultureIgnoreCase))
					Username = value;
				else if (label.Equals("password", StringComparison.InvariantCultureIgnoreCase))
				{
					// A null password leaves the current one in place.
					if (value != null)
						Password = value = Crypto.Decrypt(value);
				}
				else if (label.Equals("transactional", StringComparison.InvariantCultureIgnoreCase))
				{
					bool transactional;
					// Accepts "1" or any casing of "true". Anything else, including null, gives
					// false.
					_transactional = value == "1" || (bool.TryParse(value, out transactional) && transactional);
				}
				// Runs for every label, including unknown ones, so the wrapper sees each parameter
				// after the fields above are updated.
				Target.SetParameter(label, value);
			}
		}
 
 
		public Config() : base("FileNet", "FileNet", ConnectionAttrs, RuleAttrs)
		{
		}
 
		protected override Base.ConnectionBase CreateConnection(Base.ConfigBase config)
		{
			return new Connection((Config)config);
		}
 
		//description:	Provjera ispravnosti softverskog kljuca
		//ulaz:			softverski kljuc u vidu string
		//izlaz:		rezultat usporedbe - kljucevi su isti (true) ili ne (false)
		public override bool CheckSoftwareKey(string key)
		{
			// uint arithmetic wraps on overflow, so adding to a large hardware key does not throw.
			// The parity of this sum chooses which adjustment each half gets.
			uint hardwareKey = GetHardwareKey() + 11 + 69698;
			uint softwareKey1 = ((hardwareKey % 2) != 0) ? Lrotl(hardwareKey + 10, 2) : Lrotl(hardwareKey, 2);
			uint softwareKey2 = ((hardwareKey % 2) != 0) ? ~Lrotr(hardwareKey, 4) : ~Lrotr(hardwareKey - 5, 4);
			// Each half is written as 8 zero-padded hex digits, so a valid key is always 16
			// characters. For example, halves 0x1A and 0xFF give "0000001a000000ff".
			string softwareKey = string.Format("{0:x8}{1:x8}", softwareKey1, softwareKey2);
			// Ordinal, case-insensitive comparison, so a key in upper-case hex also matches.
			return string.Compare(softwareKey, key, StringComparison.OrdinalIgnoreCase) == 0;
		}
	}
}
