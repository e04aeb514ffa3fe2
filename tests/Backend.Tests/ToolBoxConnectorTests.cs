using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using DrareNo;
using Xunit;

// Connector 044 (DrareNo.Toolbox.dll) through the host facade DrareNo.Api.Output: each rule kind,
// the overwrite modes and the error paths, on folders under a fresh temporary folder.
public class ToolBoxConnectorTests : IDisposable
{
    readonly string _dir = Path.Combine(Path.GetTempPath(), "toolbox-" + Guid.NewGuid().ToString("N"));
    readonly string _a;
    readonly string _b;

    public ToolBoxConnectorTests()
    {
        Directory.CreateDirectory(Path.Combine(_dir, "in"));
        Directory.CreateDirectory(Path.Combine(_dir, "out"));
        _a = Path.Combine(_dir, "in", "a.tif");
        _b = Path.Combine(_dir, "in", "b.pdf");
        File.WriteAllText(_a, "image a");
        File.WriteAllText(_b, "text b");
    }

    public void Dispose()
    {
        Directory.Delete(_dir, true);
    }

    string Out(params string[] parts) => Path.Combine(new[] {_dir, "out"}.Concat(parts).ToArray());

    /// <summary>A configuration file with one connection on the out folder and one rule set of the given rules.</summary>
    string WriteConfig(string name, string rules, string connection = "")
    {
        var path = Path.Combine(_dir, name);
        File.WriteAllText(path, "<config target='DrareNo.Toolbox.dll'><connection name='(Default)' server='" + Out() + "'" + connection + ">"
                                + "<ruleset name='(Default)'>" + rules + "</ruleset></connection></config>");
        return path;
    }

    static DrareNo.Api.Output Open(string config)
    {
        var output = new DrareNo.Api.Output();
        Assert.True(output.Load("Toolbox"));
        Assert.True(output.Initialize(config, "", ""));
        return output;
    }

    static void Run(DrareNo.Api.Output output, string type, string name, params string[] files)
    {
        Assert.True(output.AddObject(type, name, files), output.GetLastError()?.Text);
    }

    [Fact]
    public void FolderRuleCreatesTheFolderTheNextRulesUse()
    {
        var output = Open(WriteConfig("c.xml",
            "<rule type='folder' name='fields[\"Invoice.Customer\"]' overwrite='1'/>" +
            "<rule type='folder' name='\"Invoices\"' overwrite='1'/>" +
            "<rule type='file' name='name + \".\" + extension' overwrite='0'/>"));
        output.SetField("Invoice.Customer", "ACME");

        Run(output, "Invoice", "D0001", _a);

        Assert.Equal("image a", File.ReadAllText(Out("ACME", "Invoices", "D0001.tif")));
    }

    [Fact]
    public void FileRuleCopiesEveryFile()
    {
        var output = Open(WriteConfig("c.xml", "<rule type='file' path='\"" + Out("docs") + "\"' name='name + \"-\" + filename' overwrite='0'/>"));

        Run(output, "Invoice", "D1", _a, _b);

        Assert.Equal("image a", File.ReadAllText(Out("docs", "D1-a.tif")));
        Assert.Equal("text b", File.ReadAllText(Out("docs", "D1-b.pdf")));
    }

    /// <summary>
    /// A whole batch: every event writes its fragment to the same file (update appends). After the
    /// signal rule has run for an object, the variables are as before it: the folder rule after it
    /// sees the last signal, not the AddFile it set for its fragments.
    /// </summary>
    [Fact]
    public void SignalRuleWritesTheFragmentsOfABatch()
    {
        var execute = Path.Combine(_dir, "batch.xml");
        File.WriteAllText(execute,
            "<execute><field name='Invoice.Number'>4711</field>" +
            "<signal type='StartBatch' name='B1'/><signal type='StartDocument' name='D1'/>" +
            "<object type='Invoice' name='D1'><file>in/a.tif</file><file>in/b.pdf</file></object>" +
            "<signal type='EndDocument' name='D1'/><signal type='EndBatch' name='B1'/></execute>");
        var output = Open(WriteConfig("c.xml",
            "<rule type='signal' path='\"" + Out() + "\"' name='\"batch.txt\"' overwrite='3'>" +
            "<fragment label='StartBatch'>[${name}]</fragment><fragment label='StartDocument'>(${name}</fragment>" +
            "<fragment label='AddObject'> #${fields[\"Invoice.Number\"]}:</fragment><fragment label='AddFile'> ${filename}</fragment>" +
            "<fragment label='EndDocument'>)</fragment><fragment label='EndBatch'>[/${name}]</fragment></rule>" +
            "<rule type='folder' name='\"after-\" + signal' overwrite='1'/>"));

        Assert.True(output.Execute(execute), output.GetLastError()?.Text);

        Assert.Equal("[B1](D1 #4711: a.tif b.pdf)[/B1]", File.ReadAllText(Out("batch.txt")));
        Assert.True(Directory.Exists(Out("after-StartDocument")));
    }

    [Theory]
    [InlineData("D1")]
    [InlineData("Smith & Sons")]
    public void CommandRuleRunsTheCommand(string name)
    {
        // The program runs without a shell: a document name holding "&" stays inside its quoted argument.
        // The rule has no overwrite attribute (it has no use for one): the default mode stands.
        var output = Open(WriteConfig("c.xml",
            "<rule type='command' path='\"/usr/bin\"' name='\"touch\"' synchronous='true' command='\"" + Out() + "/${name}.done\"'/>"));

        Run(output, "Invoice", name, _a);

        Assert.True(File.Exists(Out(name + ".done")));
    }

    [Fact]
    public void ConnectorRuleHandsOnToAnotherConfiguration()
    {
        var second = WriteConfig("second.xml",
            "<rule type='signal' path='\"" + Out("second") + "\"' name='\"log.txt\"' overwrite='3'><fragment label='StartBatch'>${name};</fragment></rule>" +
            "<rule type='file' path='\"" + Out("second") + "\"' name='fields[\"Invoice.Number\"] + \".\" + extension' overwrite='0'/>");
        var output = Open(WriteConfig("c.xml", "<rule type='connector' path='\"" + second + "\"' overwrite='0'/>"));
        output.SetField("Invoice.Number", "4711");

        Assert.True(output.AddSignal("StartBatch", "B1"));
        Run(output, "Invoice", "D1", _a);

        Assert.Equal("B1;", File.ReadAllText(Out("second", "log.txt")));
        Assert.Equal("image a", File.ReadAllText(Out("second", "4711.tif")));
    }

    [Fact]
    public void OverwriteModesOfFolderRules()
    {
        Directory.CreateDirectory(Out("F"));
        string Rule(string mode) => "<rule type='folder' name='\"F\"' overwrite='" + mode + "'/><rule type='file' name='filename' overwrite='6'/>";

        Run(Open(WriteConfig("ignore.xml", Rule("1"))), "Invoice", "D1", _a);
        Assert.True(File.Exists(Out("F", "a.tif")));

        Run(Open(WriteConfig("rename.xml", Rule("2"))), "Invoice", "D1", _a);
        Assert.True(File.Exists(Out("F (1)", "a.tif")));

        var never = Open(WriteConfig("never.xml", Rule("0")));
        Assert.False(never.AddObject("Invoice", "D1", new[] {_a}));
        Assert.Equal(ErrorCode.AlreadyExists, never.GetLastError().Code);
    }

    /// <summary>Ignore skips only the files that exist; the others are still copied.</summary>
    [Fact]
    public void OverwriteModesOfFileRules()
    {
        File.WriteAllText(Out("a.tif"), "old a");
        string Rule(string mode) => "<rule type='file' name='filename' overwrite='" + mode + "'/>";

        Run(Open(WriteConfig("ignore.xml", Rule("1"))), "Invoice", "D1", _a, _b);
        Assert.Equal("old a", File.ReadAllText(Out("a.tif")));
        Assert.Equal("text b", File.ReadAllText(Out("b.pdf")));

        Run(Open(WriteConfig("rename.xml", Rule("2"))), "Invoice", "D1", _a);
        Assert.Equal("image a", File.ReadAllText(Out("a (1).tif")));

        Run(Open(WriteConfig("replace.xml", Rule("6"))), "Invoice", "D1", _a);
        Assert.Equal("image a", File.ReadAllText(Out("a.tif")));

        var never = Open(WriteConfig("never.xml", Rule("0")));
        Assert.False(never.AddObject("Invoice", "D1", new[] {_b}));
        Assert.Equal(ErrorCode.AlreadyExists, never.GetLastError().Code);
    }

    /// <summary>Replace and rename start anew at the signal named by "on" and append to that file for the later signals.</summary>
    [Fact]
    public void OverwriteModesOfSignalRules()
    {
        File.WriteAllText(Out("r.txt"), "old");
        File.WriteAllText(Out("n.txt"), "old");
        File.WriteAllText(Out("i.txt"), "old");
        var output = Open(WriteConfig("c.xml",
            "<rule type='signal' name='\"r.txt\"' overwrite='6' on='StartBatch'><fragment label='StartBatch'>S</fragment><fragment label='EndBatch'>E</fragment></rule>" +
            "<rule type='signal' name='\"n.txt\"' overwrite='2' on='StartBatch'><fragment label='StartBatch'>S</fragment><fragment label='EndBatch'>E</fragment></rule>" +
            "<rule type='signal' name='\"i.txt\"' overwrite='1'><fragment label='StartBatch'>S</fragment></rule>"));

        Assert.True(output.AddSignal("StartBatch", "B1"));
        Assert.True(output.AddSignal("EndBatch", "B1"));

        Assert.Equal("SE", File.ReadAllText(Out("r.txt")));
        Assert.Equal("old", File.ReadAllText(Out("n.txt")));
        Assert.Equal("SE", File.ReadAllText(Out("n (1).txt")));
        Assert.Equal("old", File.ReadAllText(Out("i.txt")));
    }

    /// <summary>The overwrite codes offered to the host come back from a configuration written and read again.</summary>
    [Fact]
    public void OverwriteCodesSurviveAConfigurationWrite()
    {
        var codes = new[] {"0", "1", "2", "3", "6"};
        var api = new DrareNo.ToolBox.OutputApi();
        Assert.True(api.Initialize(WriteConfig("c.xml", string.Concat(codes.Select(c => "<rule type='signal' overwrite='" + c + "'/>"))), "", ""));
        api.Config.FileName = Path.Combine(_dir, "written.xml");

        Assert.True(api.Config.WriteConfig());

        var xml = new XmlDocument();
        xml.Load(api.Config.FileName);
        Assert.Equal(codes, xml.SelectNodes("//rule").Cast<XmlElement>().Select(e => e.GetAttribute("overwrite")));
    }

    /// <summary>A folder that can't be made (its parent is a file) and a share whose credentials Windows networking can't take here.</summary>
    [Fact]
    public void ErrorPaths()
    {
        File.WriteAllText(Out("plain"), "");
        var output = Open(WriteConfig("c.xml", "<rule type='folder' path='\"" + Out("plain") + "\"' name='name' overwrite='0'/>"));
        Assert.False(output.AddObject("Invoice", "D1", new[] {_a}));
        Assert.NotNull(output.GetLastError());
        Assert.False(Directory.Exists(Out("plain", "D1")));

        var share = Open(WriteConfig("share.xml", "<rule type='folder' name='name' overwrite='0'/>", " username='user' password='" + DrareNo.Base.Crypto.Encrypt("secret") + "'"));
        Assert.False(share.AddObject("Invoice", "D1", new[] {_a}));
        Assert.Equal(ErrorCode.NotSupported, share.GetLastError().Code);
    }

    /// <summary>
    /// The connector console (027) runs an index file (/ids) against this connector: batch and
    /// document index values become fields, each document's outputs are the object's files.
    /// </summary>
    [Fact]
    public void ConsoleExecutesAnIndexFileAgainstTheConnector()
    {
        var config = WriteConfig("c.xml",
            "<rule type='folder' name='btc_index[\"Customer\"]' overwrite='1'/>" +
            "<rule type='file' name='doc_index[1] + \".\" + extension' overwrite='0'/>");
        var ids = Path.Combine(_dir, "ids.xml");
        File.WriteAllText(ids,
            "<batch><btc_index_label><item ItemNumber='1'>Customer</item></btc_index_label>" +
            "<btc_index><item ItemNumber='1'>ACME</item></btc_index>" +
            "<doc DocNumber='D0001'><doc_index><item ItemNumber='1'>INV-7</item></doc_index><output FilePath='" + _a + "'/></doc></batch>");
        var main = Assembly.Load("DrareNo.Console").GetType("DrareNo.Console.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);

        var code = (int) main.Invoke(null, new object[] {new[] {config, "/target:Toolbox", "/execute:" + ids, "/ids"}});

        Assert.Equal(0, code);
        Assert.Equal("image a", File.ReadAllText(Out("ACME", "INV-7.tif")));
    }
}
