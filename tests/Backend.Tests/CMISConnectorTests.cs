using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Xml.Linq;
using DrareNo.Base;
using Xunit;

// The CMIS connector (029) run from the connector console (027) and through its ConfigApi against the
// CMIS stand-in (stubs/CMISServer), which keeps its repository "main" in a temporary folder.
public sealed class CMISServerFixture : IDisposable
{
    readonly Process _server;

    public CMISServerFixture()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint) listener.LocalEndpoint).Port;
        listener.Stop();
        Url = $"http://127.0.0.1:{port}/cmis";
        Store = Path.Combine(Path.GetTempPath(), "cmis-" + Guid.NewGuid().ToString("N"));
        var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CMISServer.exe");
        _server = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" {port} \"{Store}\" --user scan:secret --repository main")
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
        });
        _server.StandardOutput.ReadLine();
        // The stand-in logs each call; the log is read away so the pipe never fills.
        new System.Threading.Thread(() => _server.StandardOutput.ReadToEnd()) {IsBackground = true}.Start();
    }

    public string Url { get; }
    public string Store { get; }

    // The repository's objects as the stand-in keeps them: one XML file of properties per object.
    public XElement[] Objects() => Directory.GetFiles(Path.Combine(Store, "main"), "*.xml").Select(XElement.Load).ToArray();

    public static string Value(XElement o, string property) =>
        (string) o.Elements("property").FirstOrDefault(p => (string) p.Attribute("id") == property)?.Element("value");

    public XElement[] Named(string name) => Objects().Where(o => Value(o, "cmis:name") == name).ToArray();

    public void Dispose()
    {
        _server.Kill();
        Directory.Delete(Store, true);
    }
}

public class CMISConnectorTests : IClassFixture<CMISServerFixture>, IDisposable
{
    readonly CMISServerFixture _server;
    readonly string _dir = Path.Combine(Path.GetTempPath(), "cmis-run-" + Guid.NewGuid().ToString("N"));

    public CMISConnectorTests(CMISServerFixture server)
    {
        _server = server;
        Directory.CreateDirectory(_dir);
    }

    public void Dispose() => Directory.Delete(_dir, true);

    // A folder rule (a dossier named after the customer, reused when it exists) then a document rule (an invoice).
    string WriteConfig(string overwrite, string password = "secret")
    {
        var file = Path.Combine(_dir, "config.xml");
        File.WriteAllText(file, "<config target=\"DrareNo.CMIS.dll\"><connection name=\"(Default)\" server=\"" + _server.Url
            + "\" username=\"scan\" password=\"" + Crypto.Encrypt(password) + "\" database=\"main\" encoding=\"Text\"><ruleset name=\"(Default)\">"
            + "<rule type=\"cmis:folder\" class=\"acme:dossier\" overwrite=\"1\"><field label=\"cmis:name\">fields[\"Invoice.Customer\"]</field>"
            + "<field label=\"acme:customer\">fields[\"Invoice.Customer\"]</field></rule>"
            + "<rule type=\"cmis:document\" class=\"acme:invoice\" overwrite=\"" + overwrite + "\"><field label=\"cmis:name\">fields[\"Invoice.Number\"] + \".txt\"</field>"
            + "<field label=\"acme:number\">fields[\"Invoice.Number\"]</field><field label=\"acme:amount\">fields[\"Invoice.Amount\"]</field>"
            + "<field label=\"acme:customer\">fields[\"Invoice.Customer\"]</field></rule>"
            + "</ruleset></connection></config>");
        return file;
    }

    // Runs 027 with /execute on one invoice; the error file holds the last error when it fails.
    int Execute(string config, string customer, string number, string amount, string content)
    {
        File.WriteAllText(Path.Combine(_dir, "invoice.txt"), content);
        var execute = Path.Combine(_dir, "execute.xml");
        new XElement("execute",
            new XElement("field", new XAttribute("name", "Invoice.Customer"), customer),
            new XElement("field", new XAttribute("name", "Invoice.Number"), number),
            new XElement("field", new XAttribute("name", "Invoice.Amount"), amount),
            new XElement("object", new XAttribute("type", "Invoice"), new XAttribute("name", number), new XElement("file", "invoice.txt"))).Save(execute);
        var main = Assembly.Load("DrareNo.Console").GetType("DrareNo.Console.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
        return (int) main.Invoke(null, new object[] {new[] {config, "/target:CMIS", "/execute:" + execute, "/error:" + Path.Combine(_dir, "error.txt")}});
    }

    string Error() => File.Exists(Path.Combine(_dir, "error.txt")) ? File.ReadAllText(Path.Combine(_dir, "error.txt")) : "";

    string Content(XElement o) => File.ReadAllText(Path.Combine(_server.Store, "main", (string) o.Attribute("id") + ".bin"));

    [Fact]
    public void FilesAnInvoiceIntoTheCustomersDossier()
    {
        Assert.Equal(0, Execute(WriteConfig("1"), "ACME", "INV-1", "250", "first"));

        var dossier = Assert.Single(_server.Named("ACME"));
        Assert.Equal("acme:dossier", CMISServerFixture.Value(dossier, "cmis:objectTypeId"));
        Assert.Equal("/ACME", CMISServerFixture.Value(dossier, "cmis:path"));
        Assert.Equal("ACME", CMISServerFixture.Value(dossier, "acme:customer"));
        var invoice = Assert.Single(_server.Named("INV-1.txt"));
        Assert.Equal((string) dossier.Attribute("id"), (string) invoice.Attribute("parent"));
        Assert.Equal("acme:invoice", CMISServerFixture.Value(invoice, "cmis:objectTypeId"));
        Assert.Equal("INV-1", CMISServerFixture.Value(invoice, "acme:number"));
        Assert.Equal("250", CMISServerFixture.Value(invoice, "acme:amount"));
        Assert.Equal("text/plain", CMISServerFixture.Value(invoice, "cmis:contentStreamMimeType"));
        Assert.Equal("first", Content(invoice));
    }
}
