using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Xml.Linq;
using Xunit;

// Connector 030 (target ContentServer) run from the connector console 027 against the web services stand-in
// (stubs/ContentServer), which keeps its nodes in a folder. The folder holds the category "Invoice" (node 3000,
// version 2): Customer (string, two valid values), Amount (integer), Notes (multi-line), Date and a set.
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
    }

    public void Dispose()
    {
        _server.Kill();
        _server.WaitForExit();
        Directory.Delete(_dir, true);
    }

    /// <summary>Writes the configuration (a folder rule under the enterprise workspace, then a document rule
    /// filling the category) and an execution file with the documents (name|customer|amount|content), and runs 027 /execute.</summary>
    int Run(string overwrite, string password, params string[] documents)
    {
        var config = Path.Combine(_dir, "config.xml");
        File.WriteAllText(config, $@"<config target=""DrareNo.ContentServer.dll"">
  <connection name=""Server"" server=""{_url}"" username=""capture"" password=""{DrareNo.Base.Crypto.Encrypt(password)}"">
    <ruleset name=""Invoices"" type=""Invoice"">
      <rule type=""Folder"" path=""2000"" name=""&quot;Invoices&quot;"" overwrite=""{overwrite}""/>
      <rule name=""name + extension"" overwrite=""{overwrite}"" comment=""&quot;scanned&quot;"">
        <field label=""3000.2.2"">fields[""Invoice.Customer""]</field>
        <field label=""3000.2.3"">fields[""Invoice.Amount""]</field>
        <field label=""nickname"">""inv-"" + name</field>
      </rule>
    </ruleset>
  </connection>
</config>");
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
        return (int)main.Invoke(null, new object[] { new[] { config, "/target:ContentServer", "/execute:" + input, "/error:" + Path.Combine(_dir, "error.txt") } });
    }

    XElement[] Nodes => Directory.GetFiles(_store, "*.xml").Select(f => XElement.Load(f)).ToArray();

    XElement NodeNamed(string name) => Nodes.Single(n => (string)n.Element(Ns + "Name") == name);

    static string Attribute(XElement node, string key) =>
        (string)node.Descendants(Ns + "Values").Single(v => (string)v.Element(Ns + "Key") == key).Element(Ns + "Values");

    string Content(XElement node, int version) =>
        File.ReadAllText(Directory.GetFiles(_store, $"{(string)node.Element(Ns + "ID")}.v{version}.*").Single());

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
}
