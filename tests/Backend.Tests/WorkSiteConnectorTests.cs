using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using DrareNo.Base;
using Xunit;

// The work-site connector run from the connector console (027) and the host's ConfigApi against the
// interop stand-in, on a copy of its sample store (stubs/Interop.IManage/store).
// Its setup dialog shares the WinForms message loop with the other connectors' dialog tests, so they do not run at once.
[Collection("WinForms dialogs")]
public class WorkSiteConnectorTests : IDisposable
{
    readonly string _dir = Path.Combine(Path.GetTempPath(), "worksite-" + Guid.NewGuid());
    readonly string _server;

    const string AcmeInvoices = "!database:ACTIVE:!folder:3:";

    public WorkSiteConnectorTests()
    {
        _server = Path.Combine(_dir, "store", "worksite");
        Directory.CreateDirectory(_server);
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IManage", "worksite", "worksite.xml"), Path.Combine(_server, "worksite.xml"));
        Environment.SetEnvironmentVariable("IMANAGE_STORE", Path.Combine(_dir, "store"));
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("IMANAGE_STORE", null);
        Directory.Delete(_dir, true);
    }

    // One rule set of rules given as their attributes and fields.
    string WriteConfig(string password, params XElement[] rules)
    {
        var file = Path.Combine(_dir, "config.xml");
        new XElement("config", new XAttribute("target", "DrareNo.WorkSite.dll"),
            new XElement("connection", new XAttribute("name", "(Default)"), new XAttribute("server", "worksite"), new XAttribute("database", "ACTIVE"),
                new XAttribute("username", "scan"), new XAttribute("password", Crypto.Encrypt(password)),
                new XElement("ruleset", new XAttribute("name", "(Default)"), rules))).Save(file);
        return file;
    }

    static XElement Rule(string attributes, params string[] fields)
    {
        var rule = XElement.Parse("<rule " + attributes + "/>");
        for (var i = 0; i < fields.Length; i += 2)
            rule.Add(new XElement("field", new XAttribute("label", fields[i]), fields[i + 1]));
        return rule;
    }

    static readonly XElement[] InvoiceRule =
    {
        Rule("name=\"filename\" type=\"Document\" class=\"INV\" overwrite=\"0\" location=\"path\" path=\"" + AcmeInvoices + "\"",
            "imProfileCustom1", "fields[\"Invoice.Client\"]", "imProfileCustom3", "fields[\"Invoice.Number\"]")
    };

    // Runs 027 with /execute on files given as (client, number, file name) rows.
    int Execute(string config, params string[][] documents)
    {
        var execute = Path.Combine(_dir, "execute.xml");
        var xml = new XElement("execute");
        foreach (var document in documents)
        {
            xml.Add(new XElement("field", new XAttribute("name", "Invoice.Client"), document[0]));
            xml.Add(new XElement("field", new XAttribute("name", "Invoice.Number"), document[1]));
            xml.Add(new XElement("object", new XAttribute("type", "Invoice"), new XAttribute("name", document[2]), new XElement("file", Path.Combine(_dir, document[2]))));
        }
        xml.Save(execute);
        var main = Assembly.Load("DrareNo.Console").GetType("DrareNo.Console.Program")
            .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
        return (int) main.Invoke(null, new object[] {new[] {config, "/target:WorkSite", "/execute:" + execute, "/error:" + Path.Combine(_dir, "error.txt")}});
    }

    void WriteFile(string name, string content, int hours)
    {
        var file = Path.Combine(_dir, name);
        File.WriteAllText(file, content);
        File.SetLastWriteTime(file, DateTime.Now.AddHours(hours));
    }

    XElement Store() => XDocument.Load(Path.Combine(_server, "worksite.xml")).Root.Element("database");

    static string Attr(XElement document, string id) => (string) document.Elements("attr").FirstOrDefault(a => (string) a.Attribute("id") == id);

    XElement Document(string name) => Store().Elements("document").Single(d => Attr(d, "imProfileName") == name);

    int Versions(string name) => Document(name).Elements("version").Count();

    [Fact]
    public void FilesTwoDocumentsThenNewVersionsAsEachOverwriteModeAllows()
    {
        WriteFile("a.txt", "first a", -2);
        WriteFile("b.txt", "first b", -2);
        string[][] files = {new[] {"C-100", "INV-1", "a.txt"}, new[] {"C-100", "INV-2", "b.txt"}};
        Assert.Equal(0, Execute(WriteConfig("secret", InvoiceRule), files));

        var a = Document("a.txt");
        Assert.Equal(new[] {"3"}, a.Elements("link").Select(l => (string) l.Attribute("folder")));
        Assert.Equal(new[] {"INV", "ANSI", "C-100", "INV-1", "scan"}, new[] {"imProfileClass", "imProfileType", "imProfileCustom1", "imProfileCustom3", "imProfileAuthor"}.Select(id => Attr(a, id)));
        Assert.Equal("first a", File.ReadAllText(Path.Combine(_server, (string) a.Element("version").Attribute("file"))));
        Assert.Equal("INV-2", Attr(Document("b.txt"), "imProfileCustom3"));

        // Each mode runs on both files again: a is made to pass its test, b to fail it.
        var modes = new[]
        {
            ("0", "never a", 1, "never b", 1), ("1", "always a", 1, "always b", 1),
            ("2", "newer a", 1, "newer b", -3), ("3", "older a", -3, "older b", 1),
            ("4", "larger a.....", -3, "s", -3), ("5", "s", -3, "larger b.....", -3)
        };
        var expected = new[] {(1, 1), (2, 2), (3, 2), (4, 2), (5, 2), (6, 2)};
        for (var i = 0; i < modes.Length; i++)
        {
            var (mode, textA, hoursA, textB, hoursB) = modes[i];
            WriteFile("a.txt", textA, hoursA);
            WriteFile("b.txt", textB, hoursB);
            var rule = new XElement(InvoiceRule[0]);
            rule.SetAttributeValue("overwrite", mode);
            Assert.Equal(0, Execute(WriteConfig("secret", rule), files));
            Assert.Equal(expected[i], (Versions("a.txt"), Versions("b.txt")));
        }
        Assert.Equal("s", File.ReadAllText(Path.Combine(_server, (string) Document("a.txt").Elements("version").Last().Attribute("file"))));
        Assert.Equal(2, Store().Elements("document").Count());
    }

    [Fact]
    public void FilesIntoTheWorkspaceItsPairsFindThroughAFolderRule()
    {
        // The folder rule finds the client's workspace by client and matter and makes the year
        // folder in its document folder named like the reference folder; the document rule files there.
        var config = WriteConfig("secret",
            Rule("name=\"&quot;2026&quot;\" type=\"Folder\" location=\"search\" path=\"" + AcmeInvoices
                 + "\" attribute1=\"imProfileCustom1\" value1=\"fields[&quot;Invoice.Client&quot;]\" attribute2=\"imProfileCustom2\" value2=\"&quot;M-1&quot;\""),
            Rule("name=\"fields[&quot;Invoice.Number&quot;]\" description=\"filename\" type=\"Document\" class=\"DOC\" location=\"rule\""));
        WriteFile("a.pdf", "a", 0);
        WriteFile("b.pdf", "b", 0);
        Assert.Equal(0, Execute(config, new[] {"C-200", "INV-7", "a.pdf"}, new[] {"C-100", "INV-8", "b.pdf"}));

        var folders = Store().Elements("folder").ToList();
        string Year(string parent) => (string) folders.Single(f => (string) f.Attribute("name") == "2026" && (string) f.Attribute("parent") == parent).Attribute("id");
        Assert.Equal(new[] {Year("5")}, Document("INV-7").Elements("link").Select(l => (string) l.Attribute("folder")));
        Assert.Equal(new[] {Year("3")}, Document("INV-8").Elements("link").Select(l => (string) l.Attribute("folder")));
        Assert.Equal(("a.pdf", "PDF"), (Attr(Document("INV-7"), "imProfileDescription"), Attr(Document("INV-7"), "imProfileType")));

        Assert.Equal(-7, Execute(config, new[] {"C-300", "INV-9", "a.pdf"}));
        Assert.Contains("No workspace with imProfileCustom1=C-300, imProfileCustom2=M-1", File.ReadAllText(Path.Combine(_dir, "error.txt")));

        // A copied rule has pairs of its own.
        var ruleType = typeof(DrareNo.WorkSite.ConfigApi).Assembly.GetType("DrareNo.WorkSite.Config+Rule");
        var config2 = Activator.CreateInstance(typeof(DrareNo.WorkSite.ConfigApi).Assembly.GetType("DrareNo.WorkSite.Config"), true);
        var rule = Activator.CreateInstance(ruleType, config2);
        var copy = Activator.CreateInstance(ruleType, rule);
        ((RuleBase) copy).SetAttribute("value1", "changed");
        Assert.Equal("", ruleType.GetMethod("GetAttribute", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(rule, new object[] {"value1"}));
    }

    [Fact]
    public void BrowsesDatabasesWorkspacesAndProfileFields()
    {
        var api = new DrareNo.WorkSite.ConfigApi();
        foreach (var parameter in new[] {"server=worksite", "username=scan", "password=secret", "database=ACTIVE"})
            Assert.True(api.SetParameter(parameter.Split('=')[0], parameter.Split('=')[1]));
        Assert.Equal(new[] {"ACTIVE", "ARCHIVE"}, api.GetDatabases().Select(d => d.Name));
        Assert.Equal(new[] {"ACME", "Globex", "Globex (tax)"}, api.GetNodes("").Select(n => n.Name));
        Assert.Equal(new[] {"Correspondence", "Invoices"}, api.GetNodes("!database:ACTIVE:!folder:1:").Select(n => n.Name));
        Assert.Equal("ACME/Invoices", api.Wrapper.GetPath(AcmeInvoices));

        var fields = api.GetIndexFields("Document|INV");
        Assert.Equal(new[] {"imProfileCustom1", "imProfileCustom3"}, fields.Where(f => f.Required).Select(f => f.Id));
        var client = fields.Single(f => f.Name == "Client");
        Assert.Equal("List", client.Type);
        Assert.Equal(new[] {"C-100", "C-200"}, api.GetList(client.List));
        Assert.Empty(api.GetIndexFields("Folder"));
    }

    [Fact]
    public void ARefusedLoginFilesNothing()
    {
        WriteFile("a.txt", "a", 0);
        Assert.Equal(-7, Execute(WriteConfig("wrong", InvoiceRule), new[] {"C-100", "INV-1", "a.txt"}));
        Assert.Contains("wrong user name or password", File.ReadAllText(Path.Combine(_dir, "error.txt")));
        Assert.Empty(Store().Elements("document"));
    }

    [Fact]
    public void SetupShowsTheRulesAndWritesTheConfigurationOnOk()
    {
        var file = WriteConfig("secret", InvoiceRule);
        var output = new DrareNo.Api.Output();
        Assert.True(output.Load("WorkSite"));
        Assert.True(output.Initialize(file, "", ""));
        File.WriteAllText(file, "");
        var tree = new System.Collections.Generic.List<string>();
        EventHandler idle = null;
        idle = (s, e) =>
        {
            var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "DlgSetup");
            if (dialog == null) return;
            Application.Idle -= idle;
            T Field<T>(string name) => (T) dialog.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
            var ctlTree = Field<TreeView>("ctlTree");
            ctlTree.SelectedNode = ctlTree.Nodes[0];
            Field<ToolStripButton>("btnRefresh").PerformClick();
            ctlTree.ExpandAll();
            for (var node = ctlTree.Nodes[0]; node != null; node = node.NextVisibleNode)
                tree.Add(node.Text);
            Field<Button>("btnOK").PerformClick();
        };
        Application.Idle += idle;

        Assert.True(output.Setup(), output.GetLastError()?.ToString());
        Assert.Equal(new[] {"(Default)", "(Default)", "Document"}, tree);
        Assert.Contains("location=\"path\"", File.ReadAllText(file));
    }
}
