/*
 * Holds the settings of a SharePoint365 connector: a connection's proxy, server and OAuth values,
 * plus rule sets of named path rules, all read and written as string attributes by label. The
 * Config constructor passes the two label lists to ConfigBase, and the nested classes map each
 * label to a field in their GetAttribute and SetAttribute. Config creates Connections, a
 * Connection creates RuleSets, and a RuleSet creates Rules, each through an override that casts
 * the base object back to its concrete type. A Connection sends every attribute it is given on to
 * its own Wrapper target. Config also checks a software key against one derived from the hardware
 * key.
 */
using System;
using System.Collections.Generic;
using DrareNo.Base;
using DrareNo;

namespace DrareNo.SharePoint365
{
  class Config : ConfigBase
  {
    //------------------------------------------------------------------------
    // Static members.
    //------------------------------------------------------------------------

    private static readonly List<string> ConnectionAttrs =
      new List<string> 
      { 
        "proxyHost",
        "proxyPort",
        "proxyBypass",
        "proxyBypassList",
        "server",
        "site",
        "database",
        "oauthPath",
        "oauthAppKey",
        "oauthCallback",
        "oauthAppSecret",
        "oauthUser",
      };

    /// <summary>
    /// These rule labels, like the connection labels above, go to the base constructor and are the
    /// same labels that Rule.GetAttribute and SetAttribute compare without regard to case.
    /// </summary>
    private static readonly List<string> RuleAttrs =
      new List<string> 
      { 
        "name",
        "path",
        "pathExpr",
        "type",
        "overwrite"
      };

    //------------------------------------------------------------------------
    // Configuration interface.
    //------------------------------------------------------------------------

    public Config()
      : base("SharePoint365", "SharePoint365", ConnectionAttrs, RuleAttrs)
    {
    }

    /// <summary>
    /// The cast throws InvalidCastException if any ConfigBase other than this Config type is
    /// passed.
    /// </summary>
    protected override ConnectionBase CreateConnection(ConfigBase config)
    {
      return new Connection((Config)config);
    }

    /// <summary>
    /// Starts from GetHardwareKey plus fixed offsets, and the parity of that sum chooses how both
    /// halves are built from it with Lrotl and Lrotr. Each half is written as eight zero-padded
    /// lowercase hex digits, giving a 16-character code. The comparison ignores case, so an
    /// uppercase key also matches.
    /// </summary>
    public override bool CheckSoftwareKey(string key)
    {
      uint dwTmp = GetHardwareKey() + 11 + 0x11044;
      uint dwCode = (dwTmp % 2) != 0 ? Lrotl(dwTmp + 10, 2) : Lrotl(dwTmp, 2);
      uint dwHKey = (dwTmp % 2) != 0 ? ~Lrotr(dwTmp, 4) : ~Lrotr(dwTmp - 5, 4);

      string sCode = string.Format("{0:x8}{1:x8}", dwCode, dwHKey);

      return (string.Compare(sCode, key, StringComparison.OrdinalIgnoreCase) == 0);
    }

    //------------------------------------------------------------------------
    // Embedded classes.
    //------------------------------------------------------------------------
    public class Rule : RuleBase
    {
      internal string Name { get; set; }
      internal string Path { get; set; }
      internal string PathExpr { get; set; }
      internal string ObjectType { get; set; }
      internal ConfigBase.OverWrite Overwrite { get; set; }

      /// <summary>
      /// The literal "name" and "Document" act as unset markers: GetAttribute returns null for
      /// them, and SetAttribute turns null or empty input back into them, so SetAttribute("name",
      /// "") followed by GetAttribute("name") yields null.
      /// </summary>
      public Rule(ConfigBase config)
        : base(config)
      {
        Name = "name";
        Path = "";
        PathExpr = "";
        ObjectType = "Document";
        Overwrite = ConfigBase.OverWrite.AllVersions;
      }

      /// <summary>
      /// Copies every rule field after the base copy, so the new rule does not depend on the old
      /// one's properties.
      /// </summary>
      public Rule(Config.Rule rule)
        : base(rule)
      {
        this.ObjectType = rule.ObjectType;
        Name = rule.Name;
        Path = rule.Path;
        PathExpr = rule.PathExpr;
        Overwrite = rule.Overwrite;
      }

      protected override string GetAttribute(string label)
      {
        if (label.Equals("name", StringComparison.InvariantCultureIgnoreCase)) return Name == "name" ? null : Name;
        if (label.Equals("path", StringComparison.InvariantCultureIgnoreCase)) return Path;
        if (label.Equals("pathExpr", StringComparison.InvariantCultureIgnoreCase)) return PathExpr;
        if (label.Equals("type", StringComparison.InvariantCultureIgnoreCase)) return ObjectType == "Document" ? null : ObjectType;
        // Overwrite is given out as its enum value in decimal; SetAttribute reads it back only
        // through its own "0" to "3" mapping.
        if (label.Equals("overwrite", StringComparison.InvariantCultureIgnoreCase)) return ((int)Overwrite).ToString();

        // Unknown labels give null here and are ignored by SetAttribute.
        return null;
      }

      public override void SetAttribute(string label, string value)
      {
        if (label.Equals("name", StringComparison.InvariantCultureIgnoreCase)) Name = string.IsNullOrEmpty(value) ? "name" : value;
        else if (label.Equals("path", StringComparison.InvariantCultureIgnoreCase)) Path = value;
        else if (label.Equals("pathExpr", StringComparison.InvariantCultureIgnoreCase)) PathExpr = value;
        else if (label.Equals("type", StringComparison.InvariantCultureIgnoreCase)) ObjectType = string.IsNullOrEmpty(value) ? "Document" : value;
        else if (label.Equals("overwrite", StringComparison.InvariantCultureIgnoreCase))
        {
          // Any text other than "0" to "3" leaves Overwrite unchanged, and a null value throws on
          // this call.
          if (value.Equals("0")) Overwrite = ConfigBase.OverWrite.None;
          else if (value.Equals("1")) Overwrite = ConfigBase.OverWrite.AllVersions;
          else if (value.Equals("2")) Overwrite = ConfigBase.OverWrite.FirstVersionOnly;
          else if (value.Equals("3")) Overwrite = ConfigBase.OverWrite.Increment;
        }
      }
    }

    public class RuleSet : RuleSetBase
    {
      internal Wrapper.Context Context;

      public RuleSet(ConfigBase config)
        : base(config)
      {
        // Each new rule set gets its own Wrapper.Context.
        Context = new Wrapper.Context();
      }

      public RuleSet(Config.RuleSet ruleSet)
        :base(ruleSet)
      {
      }
      public override RuleBase CreateRule()
      {
        // Config is the base class's configuration, so new rules belong to the same Config as this
        // rule set.
        return new Config.Rule(Config);
      }

      protected override RuleBase CopyRule(RuleBase rule)
      {
        return new Config.Rule((Config.Rule)rule);
      }

    }

    public class Connection : ConnectionBase
    {
      private string _proxyHost = "";
      private string _proxyPort = "";
      private string _proxyBypass = "";
      private string _proxyBypassList = "";

      private string _oauthPath = "";
      private string _oauthUser = "";
      private string _oauthAppKey = "";
      private string _oauthAppSecret = "";
      private string _oauthCallback = "";

      internal string Server { get; set; }

      internal string Site { get; set; }

      internal string Database { get; set; }

      public string OauthUser
      {
        get { return _oauthUser; }
        set { _oauthUser = value; }
      }

      public Connection(Config config)
        : base(config)
      {
        Server = "";
        Site = "";
        Database = "";

        _oauthPath = "";
        _oauthUser = "";
        _oauthAppKey = "";
        _oauthAppSecret = "";
        _oauthCallback = "";

        // Every connection owns a separate Wrapper, which receives each attribute through
        // SetAttribute.
        Target = new Wrapper(config);
      }

      /// <summary>
      /// Copies every stored value, including the decrypted OAuth key and secret, but builds a new
      /// Wrapper, so the copy does not share its Target with the source.
      /// </summary>
      public Connection(Config config, Connection connection)
        : base(connection)
      {
        _proxyHost = connection._proxyHost;
        _proxyPort = connection._proxyPort;
        _proxyBypass = connection._proxyBypass;
        _proxyBypassList = connection._proxyBypassList;

        Server = connection.Server;
        Site = connection.Site;
        Database = connection.Database;

        _oauthPath = connection._oauthPath;
        _oauthUser = connection._oauthUser;
        _oauthAppKey = connection._oauthAppKey;
        _oauthAppSecret = connection._oauthAppSecret;
        _oauthCallback = connection._oauthCallback;
        

        Target = new Wrapper(config);
      }

      /// <summary>
      /// Another name for Server: reading or writing either one changes the same value.
      /// </summary>
      public string Host
      {
        get { return Server; }
        set { Server = value; }
      }

      public override RuleSetBase CreateRuleSet()
      {
        return new Config.RuleSet(Config);
      }

      protected override RuleSetBase CopyRuleSet(RuleSetBase ruleSet)
      {
        return new Config.RuleSet((Config.RuleSet)ruleSet);
      }

      protected override string GetAttribute(string label)
      {
        if (label.Equals("proxyHost", StringComparison.InvariantCultureIgnoreCase)) return _proxyHost;
        if (label.Equals("proxyPort", StringComparison.InvariantCultureIgnoreCase)) return _proxyPort;
        if (label.Equals("proxyBypass", StringComparison.InvariantCultureIgnoreCase)) return _proxyBypass;
        if (label.Equals("proxyBypassList", StringComparison.InvariantCultureIgnoreCase)) return _proxyBypassList;
        if (label.Equals("server", StringComparison.InvariantCultureIgnoreCase)) return Server;
        if (label.Equals("site", StringComparison.InvariantCultureIgnoreCase)) return Site;
        if (label.Equals("database", StringComparison.InvariantCultureIgnoreCase)) return Database;
        if (label.Equals("oauthPath", StringComparison.InvariantCultureIgnoreCase)) return _oauthPath;        
        if (label.Equals("oauthUser", StringComparison.InvariantCultureIgnoreCase)) return _oauthUser;
        // Key and secret are held decrypted in memory and are encrypted again each time they are
        // read. An empty value gives "" without a call to Crypto.
        if (label.Equals("oauthAppKey", StringComparison.InvariantCultureIgnoreCase)) return string.IsNullOrEmpty(_oauthAppKey) ? "" : Crypto.Encrypt(_oauthAppKey);
        if (label.Equals("oauthAppSecret", StringComparison.InvariantCultureIgnoreCase)) return string.IsNullOrEmpty(_oauthAppSecret) ? "" : Crypto.Encrypt(_oauthAppSecret);
        if (label.Equals("oauthCallback", StringComparison.InvariantCultureIgnoreCase)) return _oauthCallback;

        return null;
      }

      public override void SetAttribute(string label, string value)
      {
        if (label.Equals("proxyHost", StringComparison.InvariantCultureIgnoreCase)) _proxyHost = value;
        else if (label.Equals("proxyPort", StringComparison.InvariantCultureIgnoreCase)) _proxyPort = value;
        else if (label.Equals("proxyBypass", StringComparison.InvariantCultureIgnoreCase)) _proxyBypass = value;
        else if (label.Equals("proxyBypassList", StringComparison.InvariantCultureIgnoreCase)) _proxyBypassList = value;
        else if (label.Equals("server", StringComparison.InvariantCultureIgnoreCase)) Server = value;
        else if (label.Equals("site", StringComparison.InvariantCultureIgnoreCase)) Site = value;
        else if (label.Equals("database", StringComparison.InvariantCultureIgnoreCase)) Database = value;
        else if (label.Equals("oauthPath", StringComparison.InvariantCultureIgnoreCase)) _oauthPath = value;        
        else if (label.Equals("oauthUser", StringComparison.InvariantCultureIgnoreCase)) _oauthUser = value;
        else if (label.Equals("oauthAppKey", StringComparison.InvariantCultureIgnoreCase)) { if (value != null) _oauthAppKey = value = Crypto.Decrypt(value); }
        else if (label.Equals("oauthAppSecret", StringComparison.InvariantCultureIgnoreCase)) { if (value != null) _oauthAppSecret = value = Crypto.Decrypt(value); }
        else if (label.Equals("oauthCallback", StringComparison.InvariantCultureIgnoreCase)) _oauthCallback = value;        

        // Give delegators a chance to parse our parameters.
        Target.SetParameter(label, value);
      }
    }
  }
}
