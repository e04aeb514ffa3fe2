using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using DrareNo.Base;
using Xunit;

// The FileNet connector run from the connector console (027) and the host's ConfigApi against the
// content-engine stand-in, on a copy of its sample domain (stubs/FileNet.Api/domain).
[Collection("WinForms dialogs")]
public class FileNetConnectorTests : IDisposable
{
    readonly string _dir = Path.Combine(Path.GetTempPath(), "filenet-" + Guid.NewGuid());
    readonly string _domain;

    public FileNetConnectorTests()
    {
        _domain = Path.Combine(_dir, "domain");
        Directory.CreateDirectory(Path.Combine(_domain, "Archive"));
        var sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FileNet", "domain");
        File.Copy(Path.Combine(sample, "domain.xml"), Path.Combine(_domain, "domain.xml"));
        File.Copy(Path.Combine(sample, "Archive", "store.xml"), Path.Combine(_domain, "Archive", "store.xml"));
    }

    public void Dispose() => Directory.Delete(_dir, true);

    static XElement Field(string label, string expression) => new XElement("field", new XAttribute("label", label), expression);

    // A folder rule named after the customer, then a document rule of class Invoice with the given fields.
    string WriteConfig(string password, string checkin, params XElement[] fields)
    {
        var file = Path.Combine(_dir, "config.xml");
        new XElement("config", new XAttribute("target", "DrareNo.FileNet.dll"),
            new XElement("connection", new XAttribute("name", "(Default)"), new XAttribute("server", _domain),
                new XAttribute("username", "scan"), new XAttribute("password", Crypto.Encrypt(password)), new XAttribute("database", "Archive"),
                new XElement("ruleset", new XAttribute("name", "(Default)"),
                    new XElement("rule", new XAttribute("type", "folder"), new XAttribute("class", "CustomerFolder"), new XAttribute("name", "fields[\"Invoice.Customer\"]"),
                        Field("CustomerName", "fields[\"Invoice.Customer\"]")),
                    new XElement("rule", new XAttribute("type", "document"), new XAttribute("class", "Invoice"), new XAttribute("checkin", checkin), fields)))).Save(file);
        return file;
    }

    string InvoiceConfig(string checkin = "0") =>
        WriteConfig("secret", checkin, Field("InvoiceNumber", "fields[\"Invoice.Number\"]"), Field("Pages", "fields[\"Invoice.Pages\"]"));

    // Runs 027 with /execute on documents given as (field values..., file name) rows.
    int Execute(string config, string[] names, params string[][] documents)
    {
        var execute = Path.Combine(_dir, "execute.xml");
        var xml = new XElement("execute");
        foreach (var document in documents)
        {
            File.WriteAllText(Path.Combine(_dir, document.Last()), "content of " + string.Join(" ", document));
            for (var i = 0; i < names.Length; i++)
                xml.Add(new XElement("field", new XAttribute("name", names[i]), document[i]));
            xml.Add(new XElement("object", new XAttribute("type", "Invoice"), new XAttribute("name", document.Last()), new XElement("file", document.Last())));
        }
        xml.Save(execute);
        var main = Assembly.Load("DrareNo.Console").GetType("DrareNo.Console.Program")
            .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
        return (int) main.Invoke(null, new object[] {new[] {config, "/target:FileNet", "/execute:" + execute, "/error:" + Path.Combine(_dir, "error.txt")}});
    }

    static readonly string[] InvoiceFields = {"Invoice.Customer", "Invoice.Number", "Invoice.Pages"};

    XElement Store() => XDocument.Load(Path.Combine(_domain, "Archive", "store.xml")).Root;

    static string Property(XElement element, string name) =>
        element.Elements("property").SingleOrDefault(p => (string) p.Attribute("name") == name)?.Value;

    [Fact]
    public void FilesAFolderAndTwoDocumentsThenVersionsThemOnTheSecondRun()
    {
        Assert.Equal(0, Execute(InvoiceConfig(), InvoiceFields, new[] {"ACME", "INV-1", "3", "a.txt"}, new[] {"ACME", "INV-2", "5", "b.txt"}));
        // The second run finds the folder and the documents: the folder is entered, each document gets a minor version.
        Assert.Equal(0, Execute(InvoiceConfig("1"), InvoiceFields, new[] {"ACME", "INV-1", "4", "a.txt"}, new[] {"ACME", "INV-2", "6", "b.txt"}));

        var store = Store();
        var folder = Assert.Single(store.Elements("folder").Where(f => f.Attribute("parent") != null));
        Assert.Equal(new[] {"ACME", "CustomerFolder", "ACME"}, new[] {(string) folder.Attribute("name"), (string) folder.Attribute("class"), Property(folder, "CustomerName")});
        var filed = store.Elements("containment").ToList();
        Assert.Equal(new[] {"a.txt", "b.txt"}, filed.Select(c => (string) c.Attribute("name")));
        Assert.All(filed, c => Assert.Equal((string) folder.Attribute("id"), (string) c.Attribute("folder")));

        var versions = store.Elements("document").Where(d => (string) d.Attribute("series") == (string) filed[0].Attribute("series")).ToList();
        Assert.Equal(new[] {"1.0", "1.1"}, versions.Select(v => v.Attribute("major").Value + "." + v.Attribute("minor").Value));
        Assert.Equal(new bool?[] {null, true}, versions.Select(v => (bool?) v.Attribute("current")));
        var current = versions[1];
        Assert.Equal(new[] {"Invoice", "INV-1", "4", "Int32"},
            new[] {(string) current.Attribute("class"), Property(current, "InvoiceNumber"), Property(current, "Pages"), (string) current.Elements("property").Single(p => (string) p.Attribute("name") == "Pages").Attribute("type")});
        var content = Assert.Single(current.Elements("content"));
        Assert.Equal(new[] {"a.txt", "text/plain"}, new[] {(string) content.Attribute("name"), (string) content.Attribute("type")});
        Assert.Equal("content of ACME INV-1 4 a.txt", File.ReadAllText(Path.Combine(_domain, "Archive", "content", (string) content.Attribute("file"))));
    }

    [Fact]
    public void WritesAPropertyOfEachTypeAndSkipsThoseItMayNotSet()
    {
        const string customer = "0f8fad5b-d9cb-469f-a165-70867728950e", order = "7c9e6679-7425-40de-944b-e07fc1f90ae7";
        var values = new[]
        {
            ("Pages", "12", "Int32", "12"), ("Amount", "1234.5", "Double", "1234.5"), ("InvoiceDate", "2026-12-01", "DateTime", "2026-12-01T00:00:00.0000000"),
            ("Paid", "yes", "Boolean", "True"), ("CustomerId", customer, "Id", "{" + customer.ToUpperInvariant() + "}"), ("Scan", "abc", "String", "abc"),
            ("Lines", "1;2;3", "Int32", "1|2|3"), ("Rates", "0.5;2", "Double", "0.5|2"), ("DueDates", "2026-12-01;2027-01-15", "DateTime", "2026-12-01T00:00:00.0000000|2027-01-15T00:00:00.0000000"),
            ("Checks", "1;no", "Boolean", "True|False"), ("Orders", order, "Guid", order), ("Tags", "red;;blue", "String", "red||blue"),
            ("Owner", "someone", null, null), ("Creator", "someone", null, null)
        };
        var config = WriteConfig("secret", "0", values.Select(v => Field(v.Item1, "\"" + v.Item2 + "\"")).ToArray());
        Assert.Equal(0, Execute(config, new[] {"Invoice.Customer"}, new[] {"ACME", "a.txt"}));

        var document = Assert.Single(Store().Elements("document"));
        foreach (var (name, _, type, text) in values)
        {
            var property = document.Elements("property").SingleOrDefault(p => (string) p.Attribute("name") == name);
            Assert.Equal(type, (string) property?.Attribute("type"));
            Assert.Equal(text, property == null ? null : property.Elements("value").Any() ? string.Join("|", property.Elements("value").Select(v => v.Value)) : property.Value);
        }

        // A value its property's type cannot take stops the filing.
        Assert.Equal(-7, Execute(WriteConfig("secret", "0", Field("Pages", "\"twelve\"")), new[] {"Invoice.Customer"}, new[] {"ACME", "b.txt"}));
        Assert.Single(Store().Elements("document"));
    }

    DrareNo.FileNet.ConfigApi Connect(string database)
    {
        var api = new DrareNo.FileNet.ConfigApi();
        foreach (var (label, value) in new[] {("server", _domain), ("username", "scan"), ("password", "secret"), ("showFiles", "true"), ("database", database)})
            Assert.True(api.SetParameter(label, value));
        return api;
    }

    [Fact]
    public void OffersStoresFoldersClassesAndPropertiesToBrowse()
    {
        Assert.Equal(0, Execute(InvoiceConfig(), InvoiceFields, new[] {"ACME", "INV-1", "3", "a.txt"}));

        // The object stores are offered once signed in, before one is chosen.
        var api = Connect("");
        Assert.False(api.Connect());
        Assert.Equal(new[] {"Archive"}, api.GetDatabases().Select(d => d.Name));
        Assert.True(api.SetParameter("database", "Archive"));
        Assert.True(api.Connect());

        var root = Assert.Single(api.GetNodes(""));
        Assert.Equal(new[] {"/", "Folder"}, new[] {root.Name, root.Type});
        var acme = Assert.Single(api.GetNodes(root.Id));
        Assert.Equal(new[] {"ACME", "/ACME", "Folder"}, new[] {acme.Name, acme.Path, acme.Type});
        var document = Assert.Single(api.GetNodes(acme.Id));
        Assert.Equal(new[] {"a.txt", "Document"}, new[] {document.Name, document.Type});
        Assert.Equal("Folder", api.GetNode("/ACME").Type);

        Assert.Equal(new[] {"folder", "document"}, api.GetObjectTypes(null).Select(t => t.Id));
        Assert.Equal(new[] {"Folder", "CustomerFolder"}, api.GetObjectClasses("folder").Select(c => c.Id));
        // The hidden class is left out.
        Assert.Equal(new[] {"Document", "Invoice"}, api.GetObjectClasses("document").Select(c => c.Id));
        // Read-only, system and object-valued properties are left out.
        var fields = api.GetIndexFields("Invoice");
        Assert.Equal(new[] {"DocumentTitle:String", "InvoiceNumber:String", "Pages:Integer", "Amount:float", "InvoiceDate:DateTime", "Paid:Boolean", "CustomerId:Guid", "Scan:binary"},
            fields.Take(8).Select(f => f.Id + ":" + f.Type));
        Assert.Equal(new[] {"Invoice Number"}, fields.Where(f => f.Required).Select(f => f.Name));
    }

    [Fact]
    public void UploadsDownloadsAndDeletes()
    {
        Assert.Equal(0, Execute(InvoiceConfig(), InvoiceFields, new[] {"ACME", "INV-1", "3", "a.txt"}));
        var api = Connect("Archive");
        var upload = Path.Combine(_dir, "c.pdf");
        File.WriteAllText(upload, "scanned");
        Assert.True(api.Wrapper.Upload("/ACME", "a.txt", "Invoice", upload));

        // The upload is a minor version filed under a unique name beside the document of that name.
        var documents = api.GetNodes("/ACME");
        Assert.Equal(new[] {"a.txt", "a (1).txt"}, documents.Select(d => d.Name));
        var uploaded = Store().Elements("document").Single(d => d.Attribute("id").Value == documents[1].Id);
        Assert.Equal("0.1", uploaded.Attribute("major").Value + "." + uploaded.Attribute("minor").Value);

        var target = Path.Combine(_dir, "download.pdf");
        Assert.True(api.Wrapper.Download(documents[1].Id, target));
        Assert.Equal("scanned", File.ReadAllText(target));

        // A folder that still holds documents is not deleted.
        Assert.ThrowsAny<Exception>(() => api.Wrapper.Delete("/ACME"));
        foreach (var document in documents)
            Assert.True(api.Wrapper.Delete(document.Id));
        Assert.True(api.Wrapper.Delete("/ACME"));
        var store = Store();
        Assert.Empty(store.Elements("document"));
        Assert.Empty(store.Elements("containment"));
        Assert.Single(store.Elements("folder"));
        Assert.Empty(Directory.GetFiles(Path.Combine(_domain, "Archive", "content")));
    }

    [Fact]
    public void SetupListsStoresAndClassesAndWritesTheConfiguration()
    {
        var file = InvoiceConfig();
        var output = new DrareNo.Api.Output();
        Assert.True(output.Load("DrareNo.FileNet"));
        Assert.True(output.Initialize(file, "", ""));
        File.WriteAllText(file, "");
        var seen = new List<string>();
        EventHandler idle = null;
        idle = (s, e) =>
        {
            var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "DlgSetup");
            if (dialog == null) return;
            Application.Idle -= idle;
            T Get<T>(string name) => (T) dialog.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
            Button ButtonOf(string text) => dialog.Controls.OfType<Button>().First(b => b.Text == text);
            Get<ComboBox>("ctlDatabase").Text = "";
            ButtonOf("Connect").PerformClick();
            seen.AddRange(Get<ComboBox>("ctlDatabase").Items.Cast<string>());
            Get<ComboBox>("ctlDatabase").Text = "Archive";
            ButtonOf("Connect").PerformClick();
            var tree = Get<TreeView>("ctlTree");
            tree.SelectedNode = tree.Nodes[0].Nodes[1];
            seen.AddRange(Get<ComboBox>("ctlClass").Items.Cast<string>());
            Get<ComboBox>("ctlCheckin").SelectedIndex = 1;
            ButtonOf("OK").PerformClick();
        };
        Application.Idle += idle;

        Assert.True(output.Setup(), output.GetLastError()?.ToString());

        Assert.Equal(new[] {"Archive", "Document", "Invoice"}, seen);
        var written = XElement.Load(file).Element("connection");
        Assert.Equal("Archive", (string) written.Attribute("database"));
        var rule = written.Descendants("rule").Last();
        Assert.Equal(new[] {"Invoice", "1", "InvoiceNumber"}, new[] {(string) rule.Attribute("class"), (string) rule.Attribute("checkin"), (string) rule.Element("field").Attribute("label")});
    }

    [Fact]
    public void AWrongPasswordOrServerFilesNothing()
    {
        Assert.Equal(-7, Execute(WriteConfig("wrong", "0"), new[] {"Invoice.Customer"}, new[] {"ACME", "a.txt"}));
        Assert.Contains("Invalid credentials", File.ReadAllText(Path.Combine(_dir, "error.txt")));

        File.WriteAllText(Path.Combine(_dir, "config2.xml"), File.ReadAllText(WriteConfig("secret", "0")).Replace(_domain, Path.Combine(_dir, "nowhere")));
        Assert.Equal(-7, Execute(Path.Combine(_dir, "config2.xml"), new[] {"Invoice.Customer"}, new[] {"ACME", "a.txt"}));
        Assert.Contains("Cannot connect", File.ReadAllText(Path.Combine(_dir, "error.txt")));

        Assert.Empty(Store().Elements("folder").Where(f => f.Attribute("parent") != null));
    }
}
