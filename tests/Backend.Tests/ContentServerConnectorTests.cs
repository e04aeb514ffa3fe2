using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

// Connector 030 (target ContentServer) run from the connector console 027 against the web services stand-in
// (stubs/ContentServer), which keeps its nodes in a folder. The folder holds the category "Invoice" (node 3000,
// version 2): Customer (string, two valid values), Amount (integer), Notes (multi-line), Date and a set.
[Collection("WinForms dialogs")]
public class ContentServerConnectorTests : IDisposable
{
    static readonly XNamespace Ns = "urn:contentserver.ws";
    readonly string _dir = Path.Combine(Path.GetTempPath(), "contentserver-" + Guid.NewGuid());
    readonly string _store;
    readonly Process _server;
    readonly string _url;

    public ContentServerConnectorTests()
    {
        _store = Path.Combine(_dir, "store");
        Directory.CreateDirectory(_store);
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        _url = $"http://127.0.0.1:{port}/";
        string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ContentServer.exe");
        _server = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" {port} \"{_store}\" --user capture:secret")
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
        });
        _server.StandardOutput.ReadLine();
        // Written once the server has made the workspaces (2000 enterprise, 2001 personal).
        File.WriteAllText(Path.Combine(_store, "3000.xml"), @"<Node xmlns=""urn:contentserver.ws"" xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"">
  <ID>3000</ID><Name>Invoice</Name><ParentID>-1</ParentID><Type>Category</Type><VersionInfo><VersionNum>2</VersionNum></VersionInfo>
  <Definition><DisplayName>Invoice</DisplayName><Type>Category</Type>
    <Attributes xsi:type=""StringAttribute""><DisplayName>Customer</DisplayName><ID>2</ID><MaxValues>1</MaxValues><Required>true</Required><Type>String</Type><ValidValues>ACME</ValidValues><ValidValues>Globex</ValidValues></Attributes>
    <Attributes xsi:type=""IntegerAttribute""><DisplayName>Amount</DisplayName><ID>3</ID><MaxValues>1</MaxValues><Required>false</Required><Type>Integer</Type></Attributes>
    <Attributes xsi:type=""MultiLineAttribute""><DisplayName>Notes</DisplayName><ID>4</ID><MaxValues>1</MaxValues><Type>String</Type></Attributes>
    <Attributes xsi:type=""DateAttribute""><DisplayName>Date</DisplayName><ID>5</ID><MaxValues>1</MaxValues><Type>Date</Type></Attributes>
    <Attributes><DisplayName>Lines</DisplayName><ID>6</ID><MaxValues>5</MaxValues><Type>Set</Type></Attributes>
  </Definition>
</Node>");
    }

    public void Dispose()
    {
        _server.Kill();
        _server.WaitForExit();
        Directory.Delete(_dir, true);
    }

    /// <summary>Writes the configuration (a folder rule under the enterprise workspace, then a document rule
    /// filling the category, named "name.extension" unless <c>naming</c> gives its name and anchor attributes) and an
    /// execution file with the documents (name|customer|amount|content), and runs 027 /execute.</summary>
    int Run(string overwrite, string password, params string[] documents) => RunWith("", overwrite, password, documents);

    int RunWith(string naming, string overwrite, string password, params string[] documents)
    {
        var execute = new XElement("execute");
        foreach (var d in documents.Select(d => d.Split('|')))
        {
            File.WriteAllText(Path.Combine(_dir, d[0] + ".tif"), d[3]);
            execute.Add(new XElement("field", new XAttribute("name", "Invoice.Customer"), d[1]),
                new XElement("field", new XAttribute("name", "Invoice.Amount"), d[2]),
                new XElement("object", new XAttribute("type", "Invoice"), new XAttribute("name", d[0]), new XElement("file", d[0] + ".tif")));
        }
        var input = Path.Combine(_dir, "execute.xml");
        execute.Save(input);
        var main = Assembly.Load("DrareNo.Console").GetType("DrareNo.Console.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
        return (int)main.Invoke(null, new object[] { new[] { WriteConfig(overwrite, password, naming), "/target:ContentServer", "/execute:" + input, "/error:" + Path.Combine(_dir, "error.txt") } });
    }

    string WriteConfig(string overwrite, string password, string naming = "")
    {
        var config = Path.Combine(_dir, "config.xml");
        File.WriteAllText(config, $@"<config target=""DrareNo.ContentServer.dll"">
  <connection name=""Server"" server=""{_url}"" username=""capture"" password=""{DrareNo.Base.Crypto.Encrypt(password)}"">
    <ruleset name=""Invoices"" type=""Invoice"">
      <rule type=""Folder"" path=""2000"" name=""&quot;Invoices&quot;"" overwrite=""{overwrite}""/>
      <rule {(naming == "" ? "name=\"name + &quot;.&quot; + extension\"" : naming)} overwrite=""{overwrite}"" comment=""&quot;scanned&quot;"">
        <field label=""3000.2.2"">fields[""Invoice.Customer""]</field>
        <field label=""3000.2.3"">fields[""Invoice.Amount""]</field>
        <field label=""nickname"">""inv-"" + name</field>
      </rule>
    </ruleset>
  </connection>
</config>");
        return config;
    }

    XElement[] Nodes => Directory.GetFiles(_store, "*.xml").Select(f => XElement.Load(f)).ToArray();

    XElement NodeNamed(string name) => Nodes.Single(n => (string)n.Element(Ns + "Name") == name);

    static string Attribute(XElement node, string key) =>
        (string)node.Descendants(Ns + "Values").Single(v => (string)v.Element(Ns + "Key") == key).Element(Ns + "Values");

    string Content(XElement node, int version) =>
        File.ReadAllText(Directory.GetFiles(_store, $"{(string)node.Element(Ns + "ID")}.v{version}.*").Single());

    DrareNo.Api.Config Connect(string password)
    {
        var config = new DrareNo.Api.Config();
        Assert.True(config.Load("ContentServer"));
        config.SetParameter("server", _url);
        config.SetParameter("username", "capture");
        config.SetParameter("password", password);
        return config;
    }

    [Fact]
    public void ExportCreatesAFolderAndDocumentsWithCategoryAttributes()
    {
        Assert.Equal(0, Run("0", "secret", "D1|ACME|120|first", "D2|Globex|80|second"));

        var folder = NodeNamed("Invoices");
        Assert.Equal("Folder", (string)folder.Element(Ns + "Type"));
        Assert.Equal("2000", (string)folder.Element(Ns + "ParentID"));
        var d1 = NodeNamed("D1.tif");
        var d2 = NodeNamed("D2.tif");
        Assert.All(new[] { d1, d2 }, d => Assert.Equal((string)folder.Element(Ns + "ID"), (string)d.Element(Ns + "ParentID")));
        Assert.Equal("ACME", Attribute(d1, "3000.2.2"));
        Assert.Equal("120", Attribute(d1, "3000.2.3"));
        Assert.Equal("Globex", Attribute(d2, "3000.2.2"));
        Assert.Equal("scanned", (string)d2.Element(Ns + "Comment"));
        Assert.Equal("inv-D2", (string)d2.Element(Ns + "Nickname"));
        Assert.Equal("first", Content(d1, 1));
        Assert.Equal("second", Content(d2, 1));
    }

    [Theory]
    [InlineData("0", "first", "ACME", 1)]
    [InlineData("1", "second", "Globex", 2)]
    public void AnExistingDocumentGetsAVersionOnlyWhenOverwriteIsAlways(string overwrite, string content, string customer, int version)
    {
        Assert.Equal(0, Run(overwrite, "secret", "D1|ACME|120|first"));
        Assert.Equal(0, Run(overwrite, "secret", "D1|Globex|80|second"));

        var d1 = NodeNamed("D1.tif");
        Assert.Equal(version, (int)d1.Element(Ns + "VersionInfo").Element(Ns + "VersionNum"));
        Assert.Equal(content, Content(d1, version));
        Assert.Equal(customer, Attribute(d1, "3000.2.2"));
        Assert.Single(Nodes, n => (string)n.Element(Ns + "Name") == "Invoices");
    }

    [Fact]
    public void ANicknameAnchorVersionsTheDocumentItNamesAndFailsWhenNoneHasIt()
    {
        Assert.Equal(0, Run("0", "secret", "D1|ACME|120|first"));
        Assert.Equal(0, RunWith("anchor=\"Nickname\" name=\"&quot;inv-&quot; + name\"", "1", "secret", "D1|Globex|80|second"));

        var d1 = NodeNamed("D1.tif");
        Assert.Equal("second", Content(d1, 2));
        Assert.Equal("Globex", Attribute(d1, "3000.2.2"));

        Assert.Equal(-7, RunWith("anchor=\"Nickname\" name=\"&quot;inv-&quot; + name\"", "1", "secret", "D9|ACME|1|third"));
        Assert.Contains("Item not found with Nickname anchor: 'inv-D9'", File.ReadAllText(Path.Combine(_dir, "error.txt")));
    }

    [Fact]
    public void WorkspacesFoldersCategoryFieldsAndListValuesAreBrowsed()
    {
        Assert.Equal(0, Run("0", "secret", "D1|ACME|120|first"));
        var config = Connect("secret");

        Assert.Equal(new[] { "Enterprise", "Personal Workspace" }, config.GetNodes("").Select(n => n.Name).ToArray());
        Assert.Equal(new[] { "Invoices" }, config.GetNodes("2000").Select(n => n.Name).ToArray());
        Assert.Empty(config.GetNodes((string)NodeNamed("Invoices").Element(Ns + "ID")));

        var fields = config.GetIndexFields("3000");
        Assert.Equal(new[] { "Customer", "Amount", "Notes", "Date", "Comment", "Nickname" }, fields.Select(f => f.Name).ToArray());
        var customer = fields[0];
        Assert.Equal(("3000.2.2", "List", "3000.2", true), (customer.Id, customer.Type, customer.List, customer.Required));
        Assert.True(fields[2].Multiline);
        Assert.Equal(new[] { "ACME", "Globex" }, config.GetList(customer.List).ToArray());
        // A document's fields come from the categories on it.
        Assert.Equal(fields.Select(f => f.Id), config.GetIndexFields((string)NodeNamed("D1.tif").Element(Ns + "ID")).Select(f => f.Id));
    }

    [Fact]
    public void AWrongPasswordGetsNoTokenAndNothingIsFiled()
    {
        Assert.Equal(-7, Run("0", "wrong", "D1|ACME|120|first"));

        Assert.Contains("Invalid username/password", File.ReadAllText(Path.Combine(_dir, "error.txt")));
        Assert.Equal(3, Nodes.Length);
        Assert.False(Connect("wrong").Connect());
    }

    [Fact]
    public void SetupShowsTheConnectedRulesAndWritesTheConfigurationOnOk()
    {
        var file = WriteConfig("1", "secret");
        var output = new DrareNo.Api.Output();
        Assert.True(output.Load("ContentServer"));
        Assert.True(output.Initialize(file, "", ""));
        File.WriteAllText(file, "");
        var tree = new System.Collections.Generic.List<string>();
        EventHandler idle = null;
        idle = (s, e) =>
        {
            var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "DlgSetup");
            if (dialog == null) return;
            Application.Idle -= idle;
            var ctlTree = (TreeView)dialog.GetType().GetField("ctlTree", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
            ctlTree.SelectedNode = ctlTree.Nodes[0];
            ((ToolStripButton)dialog.GetType().GetField("btnRefresh", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
            ctlTree.ExpandAll();
            for (var node = ctlTree.Nodes[0]; node != null; node = node.NextVisibleNode)
                tree.Add(node.Text);
            ((Button)dialog.GetType().GetField("btnOK", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
        };
        Application.Idle += idle;

        // On a thread of its own: under the test runner's synchronization context the service calls never return.
        bool shown = false;
        var thread = new System.Threading.Thread(() => shown = output.Setup());
        thread.SetApartmentState(System.Threading.ApartmentState.STA);
        thread.Start();
        Assert.True(thread.Join(TimeSpan.FromSeconds(60)));

        Assert.True(shown, output.GetLastError()?.ToString());
        Assert.Equal(new[] { "Server", "Invoices (Invoice)", "Folder", "Document" }, tree);
        var rules = XElement.Load(file).Descendants("rule").ToArray();
        Assert.Equal(new[] { "1", "1" }, rules.Select(r => (string)r.Attribute("overwrite")));
        Assert.Equal("2000", (string)rules[0].Attribute("path"));
    }
}
