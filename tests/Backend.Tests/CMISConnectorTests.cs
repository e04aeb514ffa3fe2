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
            + "<field label=\"acme:date\">\"2026-12-01\"</field>"
            + "<field label=\"acme:customer\">fields[\"Invoice.Customer\"]</field></rule>"
            + "</ruleset></connection></config>");
        return file;
    }

    // Runs 027 with /execute on one invoice (and what follows it); the error file holds the last error when it fails.
    int Execute(string config, string customer, string number, string amount, string content, params XElement[] next)
    {
        File.WriteAllText(Path.Combine(_dir, "invoice.txt"), content);
        var execute = Path.Combine(_dir, "execute.xml");
        new XElement("execute",
            new XElement("field", new XAttribute("name", "Invoice.Customer"), customer),
            new XElement("field", new XAttribute("name", "Invoice.Number"), number),
            new XElement("field", new XAttribute("name", "Invoice.Amount"), amount),
            new XElement("object", new XAttribute("type", "Invoice"), new XAttribute("name", number), new XElement("file", "invoice.txt")), next).Save(execute);
        var main = Assembly.Load("DrareNo.Console").GetType("DrareNo.Console.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
        return (int) main.Invoke(null, new object[] {new[] {config, "/target:CMIS", "/execute:" + execute, "/error:" + Path.Combine(_dir, "error.txt")}});
    }

    string[][] Connection(string encoding) => new[]
    {
        new[] {"server", _server.Url}, new[] {"username", "scan"}, new[] {"password", "secret"}, new[] {"encoding", encoding}, new[] {"database", "main"}
    };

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

    [Fact]
    public void AnInvoiceSentAgainIsIgnoredRenamedVersionedOrRefused()
    {
        Assert.Equal(0, Execute(WriteConfig("1"), "Globex", "INV-2", "100", "first"));
        var first = Assert.Single(_server.Named("INV-2.txt"));

        // Ignore: the dossier and the invoice stay as they are.
        Assert.Equal(0, Execute(WriteConfig("1"), "Globex", "INV-2", "200", "second"));
        Assert.Single(_server.Named("Globex"));
        Assert.Equal("first", Content(Assert.Single(_server.Named("INV-2.txt"))));

        // Rename: a second invoice beside the first.
        Assert.Equal(0, Execute(WriteConfig("2"), "Globex", "INV-2", "300", "third"));
        var renamed = Assert.Single(_server.Named("INV-2 (1).txt"));
        Assert.Equal((string) first.Attribute("parent"), (string) renamed.Attribute("parent"));
        Assert.Equal("third", Content(renamed));

        // Version: checked out and checked in as 2.0 with the new content and amount; 1.0 is kept unfiled.
        Assert.Equal(0, Execute(WriteConfig("4"), "Globex", "INV-2", "400", "fourth"));
        var versions = _server.Named("INV-2.txt");
        Assert.Equal(2, versions.Length);
        var latest = Assert.Single(versions, v => CMISServerFixture.Value(v, "cmis:isLatestVersion") == "true");
        Assert.Equal("2.0", CMISServerFixture.Value(latest, "cmis:versionLabel"));
        Assert.Equal("400", CMISServerFixture.Value(latest, "acme:amount"));
        Assert.Equal("Globex", CMISServerFixture.Value(latest, "acme:customer"));
        Assert.StartsWith("2026-12-01", CMISServerFixture.Value(latest, "acme:date"));
        Assert.Equal("fourth", Content(latest));
        Assert.Equal((string) first.Attribute("parent"), (string) latest.Attribute("parent"));
        Assert.Null(Assert.Single(versions, v => v != latest && CMISServerFixture.Value(v, "cmis:versionLabel") == "1.0").Attribute("parent"));
        Assert.Equal("false", CMISServerFixture.Value(latest, "cmis:isVersionSeriesCheckedOut"));

        // Never: refused.
        Assert.Equal(-7, Execute(WriteConfig("0"), "Globex", "INV-2", "500", "fifth"));
        Assert.Contains("INV-2.txt already exists", Error());
    }

    // The folder rule has no path: the second customer's dossier is made at the root too.
    [Fact]
    public void EachObjectStartsAtTheRoot()
    {
        Assert.Equal(0, Execute(WriteConfig("1"), "Initech", "INV-5", "1", "x",
            new XElement("field", new XAttribute("name", "Invoice.Customer"), "Hooli"),
            new XElement("object", new XAttribute("type", "Invoice"), new XAttribute("name", "INV-6"), new XElement("file", "invoice.txt"))));
        Assert.Equal("/Hooli", CMISServerFixture.Value(Assert.Single(_server.Named("Hooli")), "cmis:path"));
    }

    // A connection written without encoding takes the default, MTOM.
    [Fact]
    public void AConnectionWithoutEncodingTakesTheDefault()
    {
        var config = WriteConfig("1");
        File.WriteAllText(config, File.ReadAllText(config).Replace(" encoding=\"Text\"", ""));
        Assert.Equal(0, Execute(config, "Soylent", "INV-7", "1", "x"));
    }

    [Fact]
    public void ALoginTheServiceRefusesIsReported()
    {
        Assert.Equal(-7, Execute(WriteConfig("1", "wrong"), "Initech", "INV-3", "1", "x"));
        Assert.Contains("Invalid credentials", Error());
        Assert.Empty(_server.Named("Initech"));
    }

    // A server whose clock stays apart answers every call with an expired-message fault (here the first 100, so that a run
    // without the bound ends too): the repositories are asked for once more, then the connection is reported as failed.
    [Fact]
    public void AServerThatKeepsExpiringTheMessageIsAskedOnceMore()
    {
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        var url = $"http://{IPAddress.Loopback}:{((IPEndPoint) free.LocalEndpoint).Port}/";
        free.Stop();
        var listener = new HttpListener();
        listener.Prefixes.Add(url);
        listener.Start();
        var calls = 0;
        new System.Threading.Thread(() =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); } catch (Exception) { return; }
                context.Request.InputStream.CopyTo(Stream.Null);
                var code = ++calls <= 100 ? "wsse:MessageExpired" : "s:Client";
                var reply = System.Text.Encoding.UTF8.GetBytes("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><s:Fault>"
                    + "<faultcode xmlns:wsse=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd\">" + code
                    + "</faultcode><faultstring>The message has expired</faultstring></s:Fault></s:Body></s:Envelope>");
                context.Response.StatusCode = 500;
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }
        }) {IsBackground = true}.Start();
        try
        {
            var config = WriteConfig("1");
            File.WriteAllText(config, File.ReadAllText(config).Replace(_server.Url, url + "cmis"));
            Assert.Equal(-7, Execute(config, "Stark", "INV-8", "1", "x"));
            Assert.Equal(2, calls);
            Assert.Contains("Invalid connection", Error());
        }
        finally
        {
            listener.Close();
        }
    }

    [Fact]
    public void BrowsesTheRepositoryAndItsTypes()
    {
        Assert.Equal(0, Execute(WriteConfig("1"), "Umbrella", "INV-4", "7", "x"));
        var config = new DrareNo.Api.Config();
        Assert.True(config.Load("CMIS"));
        foreach (var p in Connection("Text"))
            Assert.True(config.SetParameter(p[0], p[1]));
        Assert.True(config.Connect());

        Assert.Equal(new[] {"main"}, config.GetDatabases().Select(d => d.Id));
        Assert.Equal(new[] {"cmis:document", "cmis:folder"}, config.GetObjectTypes(null).Select(t => t.Id));
        Assert.Equal(new[] {"cmis:document", "acme:invoice"}, config.GetObjectClasses("cmis:document").Select(c => c.Id));
        // Read-only and id properties are left out.
        Assert.Equal(new[] {"cmis:name:String", "acme:number:String", "acme:amount:Integer", "acme:date:DateTime", "acme:customer:String"},
            config.GetIndexFields("acme:invoice").Select(f => f.Id + ":" + f.Type));

        var dossier = Assert.Single(config.GetNodes(null), n => n.Name == "Umbrella");
        Assert.Equal("/Umbrella", dossier.Path);
        Assert.Empty(config.GetNodes(dossier.Id));
        Assert.True(config.SetParameter("showFiles", "true"));
        var invoice = Assert.Single(config.GetNodes(dossier.Id));
        Assert.Equal("document", invoice.Type);
        Assert.Equal("/Umbrella/INV-4.txt", invoice.Path);
    }

    // Through the MTOM encoding (the connection's default), where the rest go as text.
    [Fact]
    public void UploadsDownloadsAndDeletesById()
    {
        var wrapper = new DrareNo.CMIS.ConfigApi().Wrapper;
        foreach (var p in Connection("Mtom").Append(new[] {"showFiles", "true"}))
            Assert.True(wrapper.SetParameter(p[0], p[1]));
        var file = Path.Combine(_dir, "scan.txt");
        File.WriteAllText(file, "scanned");

        Assert.True(wrapper.Upload(null, "scan.txt", "cmis:document", file));
        var node = Assert.Single(wrapper.GetNodes(null), n => n.Name == "scan.txt");
        Assert.Equal("/scan.txt", wrapper.GetNode(node.Id).Path);
        var target = Path.Combine(_dir, "copy.txt");
        Assert.True(wrapper.Download(node.Id, target));
        Assert.Equal("scanned", File.ReadAllText(target));
        Assert.True(wrapper.Delete(node.Id));
        Assert.Empty(_server.Named("scan.txt"));
    }
}
