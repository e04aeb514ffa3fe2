using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

// Connector 036 (target Laserfiche) run from the connector console 027 against the repository
// stand-in (stubs/Laserfiche.RepositoryAccess), whose repositories are folders under LASERFICHE_REPOSITORIES.
// The setup dialog test shares Application.Idle with the other connectors' dialog tests: one collection, never side by side.
[Collection("WinForms dialogs")]
public class LaserficheConnectorTests : IDisposable
{
    readonly string _dir = Path.Combine(Path.GetTempPath(), "laserfiche-" + Guid.NewGuid());
    readonly string _root;

    public LaserficheConnectorTests()
    {
        _root = Path.Combine(_dir, "repositories");
        Environment.SetEnvironmentVariable("LASERFICHE_REPOSITORIES", _root);
        foreach (var (name, account) in new[] { ("Archive", ""), ("Cloud", " account=\"acme-cloud\"") })
        {
            Directory.CreateDirectory(Path.Combine(_root, name));
            File.WriteAllText(Path.Combine(_root, name, "repository.xml"), $@"<repository name=""{name}""{account}>
  <user name=""capture"" password=""secret""/>
  <field id=""10"" name=""Customer"" type=""ListValues""><item>ACME</item><item>Globex</item></field>
  <field id=""11"" name=""Amount"" type=""Double""/>
  <field id=""12"" name=""Keywords"" type=""AlphaNumeric"" multi=""true""/>
  <template id=""1"" name=""Invoice""><field id=""10"" required=""true""/><field id=""11""/><field id=""12""/></template>
  <tag id=""5"" name=""Confidential""/>
</repository>");
        }
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("LASERFICHE_REPOSITORIES", null);
        Directory.Delete(_dir, true);
    }

    /// <summary>
    /// A folder per customer (kept if it exists), then in it the document with the Invoice template,
    /// its fields and tag; objects are "name|customer|amount|file name|content". Runs 027 /execute.
    /// </summary>
    int Run(string overwrite, string password, string database, string tenant, params string[] objects)
    {
        var config = Path.Combine(_dir, "config.xml");
        File.WriteAllText(config, $@"<config target=""DrareNo.Laserfiche.dll"">
  <connection name=""Repository"" server=""127.0.0.1"" database=""{database}"" username=""capture""
              password=""{DrareNo.Base.Crypto.Encrypt(password)}"" tenant=""{tenant}"">
    <ruleset name=""Invoices"" type=""Invoice"">
      <rule path=""1"" name=""fields[&quot;Invoice.Customer&quot;]"" type=""Folder"" overwrite=""2""/>
      <rule name=""name"" class=""1"" overwrite=""{overwrite}"">
        <field label=""10"">fields[""Invoice.Customer""]</field>
        <field label=""11"">fields[""Invoice.Amount""]</field>
        <field label=""12"">""paid;urgent""</field>
        <field label=""#5"">""tag""</field>
      </rule>
    </ruleset>
  </connection>
</config>");
        var execute = new XElement("execute");
        foreach (var o in objects.Select(o => o.Split('|')))
        {
            File.WriteAllText(Path.Combine(_dir, o[3]), o[4]);
            execute.Add(new XElement("field", new XAttribute("name", "Invoice.Customer"), o[1]),
                new XElement("field", new XAttribute("name", "Invoice.Amount"), o[2]),
                new XElement("object", new XAttribute("type", "Invoice"), new XAttribute("name", o[0]), new XElement("file", o[3])));
        }
        var input = Path.Combine(_dir, "execute.xml");
        execute.Save(input);
        var main = Assembly.Load("DrareNo.Console").GetType("DrareNo.Console.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
        return (int) main.Invoke(null, new object[] { new[] { config, "/target:Laserfiche", "/execute:" + input, "/error:" + Path.Combine(_dir, "error.txt") } });
    }

    int Run(string overwrite, params string[] objects) => Run(overwrite, "secret", "Archive", "", objects);

    XElement Repository(string name = "Archive") => XDocument.Load(Path.Combine(_root, name, "repository.xml")).Root;

    static XElement[] Entries(XElement repository, string name) =>
        repository.Elements("entry").Where(e => (string) e.Attribute("name") == name).ToArray();

    static XElement Entry(XElement repository, string name) => Entries(repository, name).Single();

    string Page(XElement document, int page, string ext = ".tif") =>
        File.ReadAllText(Path.Combine(_root, "Archive", "files", (string) document.Attribute("id"), page + ext));

    [Fact]
    public void ExportFilesDocumentsWithTemplateFieldsTagsAndFilesIntoFolders()
    {
        Assert.Equal(0, Run("1", "D1|ACME|10.5|D1.tif|first", "D2|Globex|7|D2.pdf|second"));

        var repository = Repository();
        var acme = Entry(repository, "ACME");
        var d1 = Entry(repository, "D1");
        var d2 = Entry(repository, "D2");
        Assert.Equal("Folder", (string) acme.Attribute("type"));
        Assert.Equal((string) acme.Attribute("id"), (string) d1.Attribute("parent"));
        Assert.Equal((string) Entry(repository, "Globex").Attribute("id"), (string) d2.Attribute("parent"));
        Assert.Equal("Invoice", (string) d1.Attribute("template"));
        Assert.Equal(new[] { "Customer=ACME", "Amount=10.5", "Keywords=paid", "Keywords=urgent" },
            d1.Elements("field").Select(f => (string) f.Attribute("name") + "=" + f.Value).ToArray());
        Assert.Equal("5", (string) d1.Element("tag").Attribute("id"));
        Assert.Equal("first", Page(d1, 1));
        Assert.Equal("application/pdf", (string) d2.Attribute("edoc"));
        Assert.Equal("second", File.ReadAllText(Path.Combine(_root, "Archive", "files", (string) d2.Attribute("id"), "edoc")));
        Assert.Null(d1.Attribute("locked"));
    }

    [Theory]
    [InlineData("0", new[] { "D1" })]
    [InlineData("1", new[] { "D1" })]
    [InlineData("2", new[] { "D1" })]
    [InlineData("3", new[] { "D1", "D1 (2)" })]
    public void AnExistingDocumentIsVersionedReplacedIgnoredOrRenamed(string overwrite, string[] names)
    {
        Assert.Equal(0, Run(overwrite, "D1|ACME|1|D1.tif|first"));
        Assert.Equal(0, Run(overwrite, "D1|ACME|2|D1.tif|second"));

        var repository = Repository();
        var documents = repository.Elements("entry").Where(e => (string) e.Attribute("type") == "Document").ToArray();
        Assert.Equal(names, documents.Select(d => (string) d.Attribute("name")).ToArray());
        Assert.Single(Entries(repository, "ACME"));
        var last = documents.Last();
        Assert.Equal(overwrite == "2" ? "1" : "2", (string) last.Elements("field").Single(f => (string) f.Attribute("name") == "Amount"));
        if (overwrite == "0")
        {
            Assert.Equal("2", (string) last.Attribute("version"));
            Assert.Equal("first", Page(last, 1));
            Assert.Equal("second", Page(last, 2));
            Assert.Null(last.Attribute("checkedout"));
        }
        else
            Assert.Equal(overwrite == "2" ? "first" : "second", Page(last, 1));
    }

    [Fact]
    public void NeverOverwritingFailsOnAnExistingDocument()
    {
        Assert.Equal(0, Run("4", "D1|ACME|1|D1.tif|first"));
        Assert.Equal(-7, Run("4", "D1|ACME|2|D1.tif|second"));

        Assert.Contains("Document already exists", File.ReadAllText(Path.Combine(_dir, "error.txt")));
        Assert.Equal("first", Page(Entry(Repository(), "D1"), 1));
    }

    [Fact]
    public void TheOverwriteCodeSurvivesAConfigurationWrite()
    {
        foreach (var code in new[] { "0", "1", "2", "3", "4" })
        {
            var config = (DrareNo.Base.ConfigBase) Activator.CreateInstance(Assembly.Load("DrareNo.Laserfiche").GetType("DrareNo.Laserfiche.Config"), true);
            var file = Path.Combine(_dir, "written.xml");
            File.WriteAllText(file, $@"<config><connection name=""R""><ruleset name=""R""><rule overwrite=""{code}""/></ruleset></connection></config>");
            config.Load(file);
            Assert.True(config.WriteConfig());
            Assert.Contains($"overwrite=\"{code}\"", File.ReadAllText(file));
        }
    }

    [Fact]
    public void ACloudSignInFilesIntoTheAccountsRepository()
    {
        Assert.Equal(0, Run("1", "secret", "", "acme-cloud", "D1|ACME|1|D1.tif|first"));

        Assert.Equal("Invoice", (string) Entry(Repository("Cloud"), "D1").Attribute("template"));
        Assert.Empty(Entries(Repository(), "D1"));
    }

    [Fact]
    public void AWrongPasswordOrAValueOffTheListFailsTheExecution()
    {
        Assert.Equal(-7, Run("1", "wrong", "Archive", "", "D1|ACME|1|D1.tif|first"));
        Assert.Contains("Access denied", File.ReadAllText(Path.Combine(_dir, "error.txt")));
        Assert.Empty(Entries(Repository(), "D1"));

        Assert.Equal(-7, Run("1", "D2|Initech|1|D2.tif|first"));
        Assert.Contains("Initech", File.ReadAllText(Path.Combine(_dir, "error.txt")));
    }

    [Fact]
    public void BrowsingListsFoldersTemplatesFieldsTagsAndListValues()
    {
        Assert.Equal(0, Run("1", "D1|ACME|1|D1.tif|first"));
        var api = new DrareNo.Api.Config();
        Assert.True(api.Load("Laserfiche"));
        foreach (var (label, value) in new[] { ("server", "127.0.0.1"), ("database", "Archive"), ("username", "capture"), ("password", "secret") })
            api.SetParameter(label, value);

        var root = api.GetNodes("").Single();
        Assert.Equal("Archive", root.Name);
        var acme = api.GetNodes(root.Id).Single();
        Assert.Equal(("ACME", "Folder"), (acme.Name, acme.Type));
        Assert.Equal(("D1", "Document", "Invoice"), api.GetNodes(acme.Id).Select(n => (n.Name, n.Type, n.Icon)).Single());
        Assert.Equal(new[] { "<none>", "Invoice" }, api.GetObjectClasses("").Select(c => c.Name).ToArray());
        Assert.Equal(new[] { "Customer List True False", "Amount Number False False", "Keywords String False True" },
            api.GetIndexFields("1").Select(f => $"{f.Name} {f.Type} {f.Required} {f.Multiple}").ToArray());
        Assert.Equal("Confidential", api.GetIndexFields("#").Single().Name);
        Assert.Equal(new[] { "ACME", "Globex" }, api.GetList("10").ToArray());
    }

    [Fact]
    public void SetupShowsTheConfigurationAndWritesItOnOk()
    {
        Assert.Equal(0, Run("3", "D1|ACME|1|D1.tif|first"));
        var file = Path.Combine(_dir, "config.xml");
        var output = new DrareNo.Api.Output();
        Assert.True(output.Load("Laserfiche"));
        Assert.True(output.Initialize(file, "", ""));
        File.WriteAllText(file, "");
        var tree = new System.Collections.Generic.List<string>();
        EventHandler idle = null;
        idle = (s, e) =>
        {
            var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().FullName == "DrareNo.Laserfiche.DlgSetup");
            if (dialog == null) return;
            Application.Idle -= idle;
            object Field(string name) => dialog.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
            var ctlTree = (TreeView) Field("ctlTree");
            ctlTree.SelectedNode = ctlTree.Nodes[0];
            ((ToolStripButton) Field("btnRefresh")).PerformClick();
            ctlTree.ExpandAll();
            for (var node = ctlTree.Nodes[0]; node != null; node = node.NextVisibleNode)
                tree.Add(node.Text);
            ((Button) Field("btnOK")).PerformClick();
        };
        Application.Idle += idle;

        Assert.True(output.Setup(), output.GetLastError()?.ToString());

        Assert.Equal(new[] { "Repository", "Invoices (Invoice)", "Folder", "Document" }, tree);
        Assert.Contains("overwrite=\"3\"", File.ReadAllText(file));
    }
}
