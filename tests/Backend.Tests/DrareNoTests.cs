using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using DrareNo;
using DrareNo.Base;
using Xunit;

public class DrareNoTests
{
    // A connector configuration as the connectors write theirs: connection attributes and rule
    // attributes kept through SetAttribute/GetAttribute.
    class TestConfig : ConfigBase
    {
        public TestConfig() : base("Test", "Test", new List<string> {"server"}, new List<string> {"path"}) { }
        protected override ConnectionBase CreateConnection(ConfigBase config) => new Connection(config);

        public class Connection : ConnectionBase
        {
            public string Server;
            public Connection(ConfigBase config) : base(config) { }
            public override RuleSetBase CreateRuleSet() => new RuleSet(Config);
            protected override RuleSetBase CopyRuleSet(RuleSetBase ruleSet) => new RuleSet(ruleSet);
            protected override string GetAttribute(string label) => label == "server" ? Server : null;
            public override void SetAttribute(string label, string value) { if (label == "server") Server = value; }
        }

        public class RuleSet : RuleSetBase
        {
            public RuleSet(ConfigBase config) : base(config) { }
            public RuleSet(RuleSetBase ruleSet) : base(ruleSet) { }
            public override RuleBase CreateRule() => new Rule(Config);
            protected override RuleBase CopyRule(RuleBase rule) => new Rule(Config) { Path = ((Rule) rule).Path };
        }

        public class Rule : RuleBase
        {
            public new string Path;
            public Rule(ConfigBase config) : base(config) { }
            protected override string GetAttribute(string label) => label == "path" ? Path : null;
            public override void SetAttribute(string label, string value) { if (label == "path") Path = value; }
        }
    }

    [Fact]
    public void EvaluatorJoinsLiteralsVariablesAndFields()
    {
        var evaluator = new Evaluator();
        evaluator.Variables["name"] = "D0001";
        evaluator.Variables["counter"] = "3";
        var fields = new Dictionary<string, string>
        {
            {"Invoice.Number", "4711"},
            {"btc_index[1]", "ACME"},
            {"btc_index[\"Customer\"]", "ACME"}
        };

        Assert.Equal("D0001_4711.tif", evaluator.Evaluate("name + \"_\" + fields[\"Invoice.Number\"] + '.tif'", fields));
        Assert.Equal("ACME/ACME", evaluator.Evaluate("btc_index[1] + \"/\" + btc_index[\"Customer\"]", fields));
        Assert.Equal("32", evaluator.Evaluate("counter + 2", fields));
        Assert.Equal("7", evaluator.Evaluate("counter * 2 + (4 - 3)", fields));
        Assert.Equal("Doc D0001 of ACME\n", Parser.Evaluate("Doc ${name} of ${btc_index[1]}\n", evaluator, fields));

        var error = Assert.Throws<ICException>(() => evaluator.Evaluate("name + missing", fields));
        Assert.Equal(ErrorCode.EvaluatorError, error.Code);
        Assert.Throws<ICException>(() => evaluator.Evaluate("\"open", fields));
    }

    // A password written in clear is tried as it is, also when it happens to be valid Base64.
    [Fact]
    public void AClearPasswordIsDecryptedToItself()
    {
        Assert.Equal("nope", Crypto.Decrypt("nope"));
    }

    [Fact]
    public void WriteConfigIsReadBack()
    {
        var file = Path.Combine(Path.GetTempPath(), "drareno-config-" + Guid.NewGuid() + ".xml");
        var config = new TestConfig { FileName = file };
        config.Options["formatId"] = "7";
        config.Types.Add(new DrareNo.Base.Type("Invoice"));
        config.Types[0].Fields.Add(new Field("Number", ""));
        var connection = new TestConfig.Connection(config);
        config.Connections.Add(connection);
        connection.Server = "/srv/out";
        var ruleSet = connection.CreateRuleSet();
        ruleSet.Type = "Invoice";
        connection.RuleSets.Add(ruleSet);
        var rule = (TestConfig.Rule) ruleSet.CreateRule();
        rule.Path = "\"in\" + name";
        rule.Fields.Add(new Field("Title", "fields[\"Invoice.Number\"]"));
        rule.Fragments["StartBatch"] = "Batch ${name}";
        ruleSet.Rules.Add(rule);
        try
        {
            Assert.True(config.WriteConfig());

            var read = new TestConfig();
            read.Load(file);
            Assert.Contains("target=\"Backend.Tests.dll\"", File.ReadAllText(file));
            Assert.Equal("7", read.Options["formatId"]);
            Assert.Equal("Number", read.Types[0].Fields[0].Label);
            var c = (TestConfig.Connection) read.Connections[0];
            Assert.Equal("/srv/out", c.Server);
            Assert.Equal("Invoice", c.RuleSets[0].Type);
            var r = (TestConfig.Rule) c.RuleSets[0].Rules[0];
            Assert.Equal("\"in\" + name", r.Path);
            Assert.Equal("fields[\"Invoice.Number\"]", r.Fields[0].Value);
            Assert.Equal("Batch ${name}", r.Fragments["StartBatch"]);
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public void ConsoleReportsAnUnknownTarget()
    {
        var errFile = Path.Combine(Path.GetTempPath(), "drareno-err-" + Guid.NewGuid() + ".txt");
        var main = Assembly.Load("DrareNo.Console").GetType("DrareNo.Console.Program")
            .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
        try
        {
            var code = (int) main.Invoke(null, new object[] {new[] {"/target:NoSuchConnector", "/test", "/error:" + errFile}});

            Assert.Equal(-3, code);
            Assert.StartsWith("Error -3::(UnavailableResource::Connector not found", File.ReadAllText(errFile));
        }
        finally
        {
            File.Delete(errFile);
        }
    }
}
