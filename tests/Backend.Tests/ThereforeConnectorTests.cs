using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using DrareNo.Base;
using Xunit;

// The Therefore connector run from the connector console (027) and the host's ConfigApi against the
// archive API stand-in, on a copy of its sample archive (stubs/Therefore.API/archive).
public class ThereforeConnectorTests : IDisposable
{
    readonly string _dir = Path.Combine(Path.GetTempPath(), "therefore-" + Guid.NewGuid());
    readonly string _archive;

    public ThereforeConnectorTests()
    {
        _archive = Path.Combine(_dir, "archive");
        Directory.CreateDirectory(_archive);
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Therefore", "archive.xml"), Path.Combine(_archive, "archive.xml"));
        Environment.SetEnvironmentVariable("THEREFORE_ARCHIVE", _archive);
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("THEREFORE_ARCHIVE", null);
        Directory.Delete(_dir, true);
    }

    string WriteConfig(string type, string password, params string[] fields)
    {
        var file = Path.Combine(_dir, "config.xml");
        File.WriteAllText(file, "<config target=\"DrareNo.Therefore.dll\"><connection name=\"(Default)\" server=\"localhost\" username=\"scan\" password=\""
            + Crypto.Encrypt(password) + "\" tenant=\"\"><ruleset name=\"(Default)\"><rule type=\"" + type + "\">"
            + string.Concat(fields.Select((f, i) => i % 2 == 0 ? "<field label=\"" + f + "\">" : "fields[\"" + f + "\"]</field>"))
            + "</rule></ruleset></connection></config>");
        return file;
    }

    // Runs 027 with /execute on documents given as (field values..., file name) rows.
    int Execute(string config, string[] names, params string[][] documents)
    {
        var execute = Path.Combine(_dir, "execute.xml");
        var xml = new XElement("execute");
        foreach (var document in documents)
        {
            File.WriteAllText(Path.Combine(_dir, document.Last()), "content of " + document.Last());
            for (var i = 0; i < names.Length; i++)
                xml.Add(new XElement("field", new XAttribute("name", names[i]), document[i]));
            xml.Add(new XElement("object", new XAttribute("type", "Invoice"), new XAttribute("name", document.Last()), new XElement("file", document.Last())));
        }
        xml.Save(execute);
        var main = Assembly.Load("DrareNo.Console").GetType("DrareNo.Console.Program")
            .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
        return (int) main.Invoke(null, new object[] {new[] {config, "/target:Therefore", "/execute:" + execute, "/error:" + Path.Combine(_dir, "error.txt")}});
    }

    XElement Archive() => XDocument.Load(Path.Combine(_archive, "archive.xml")).Root;

    static string Value(XElement entry, int field) => entry.Elements("value").FirstOrDefault(v => (int) v.Attribute("field") == field)?.Value;

    static readonly string[] InvoiceFields = {"Invoice.Number", "Invoice.Kind", "Invoice.Customer", "Invoice.Name"};

    string InvoiceConfig() => WriteConfig("5@@9", "secret", "1", "Invoice.Number", "3", "Invoice.Kind", "5", "Invoice.Customer", "6", "Invoice.Name");

    [Fact]
    public void ArchivesIntoACaseAndAppendsToTheMatchingDocument()
    {
        Assert.Equal(0, Execute(InvoiceConfig(), InvoiceFields,
            new[] {"INV-1", "Invoice", "C-100", "ACME", "a.txt"},
            new[] {"INV-2", "Credit note", "C-100", "ACME", "b.txt"},
            new[] {"INV-1", "Invoice", "C-100", "ACME", "c.txt"}));

        var archive = Archive();
        var theCase = Assert.Single(archive.Elements("case"));
        Assert.Equal("C-100", Value(theCase, 1));
        Assert.Equal("ACME", Value(theCase, 2));
        var documents = archive.Elements("document").ToList();
        Assert.Equal(2, documents.Count);
        // Both documents hold the case; the customer's name comes from it, the keyword's id from its text.
        Assert.All(documents, d => Assert.Equal((string) theCase.Attribute("no"), Value(d, 4)));
        Assert.Equal(new[] {"ACME", "ACME"}, documents.Select(d => Value(d, 6)));
        Assert.Equal(new[] {"1", "2"}, documents.Select(d => Value(d, 2)));
        // The third document went to the first, whose invoice number it shares.
        Assert.Equal(new[] {"a.txt", "c.txt"}, documents[0].Elements("stream").Select(s => (string) s.Attribute("name")));
        Assert.Equal(new[] {"b.txt"}, documents[1].Elements("stream").Select(s => (string) s.Attribute("name")));

        // Browsing: folder, then case definition, case, case category, document, files; the
        // case's category is its object type, the other category the folder's.
        var api = Connect();
        Assert.Equal(new[] {"1"}, api.GetNodes("").Select(n => n.Id));
        Assert.Equal(new[] {"6@", "@9"}, api.GetNodes("1").Select(n => n.Id));
        Assert.Equal(new[] {"6@"}, api.GetObjectTypes("1").Select(t => t.Id));
        Assert.Equal(new[] {"Invoices"}, api.GetObjectTypes("@9").Select(t => t.Name));
        var caseId = Assert.Single(api.GetNodes("@9")).Id;
        Assert.Equal("/Finance/Customers", api.GetNode("@9").Path);
        Assert.Equal(theCase.Attribute("no").Value, api.GetNode(caseId).Name);
        var documentIds = api.GetNodes(Assert.Single(api.GetNodes(caseId)).Id).Select(n => n.Id).ToList();
        Assert.Equal(2, documentIds.Count);
        Assert.Equal(new[] {"a.txt", "c.txt"}, api.GetNodes(documentIds[0]).Select(n => n.Name));
    }

    // A case definition with a sub-case field: the permission is asked of the case definition.
    [Fact]
    public void ArchivesIntoACaseWhoseDefinitionHasASubCaseField()
    {
        var archive = Archive();
        var customers = archive.Elements("casedefinition").Single();
        customers.SetAttributeValue("subfield", "3");
        customers.Add(XElement.Parse("<field no=\"3\" col=\"Region\" caption=\"Region\" type=\"IntField\" />"));
        archive.Elements("category").First().Add(XElement.Parse("<field no=\"8\" col=\"Region\" caption=\"Region\" type=\"IntField\" belongsto=\"4\" foreigncol=\"Region\" />"));
        archive.Document.Save(Path.Combine(_archive, "archive.xml"));

        Assert.Equal(0, Execute(WriteConfig("5@@9", "secret", "1", "Invoice.Number", "3", "Invoice.Kind", "5", "Invoice.Customer", "6", "Invoice.Name", "8", "Invoice.Region"),
            InvoiceFields.Concat(new[] {"Invoice.Region"}).ToArray(), new[] {"INV-1", "Invoice", "C-100", "ACME", "2", "a.txt"}));
        Assert.Equal("2", Value(Assert.Single(Archive().Elements("case")), 3));
    }

    DrareNo.Therefore.ConfigApi Connect()
    {
        var api = new DrareNo.Therefore.ConfigApi();
        foreach (var parameter in new[] {"server=localhost", "username=scan", "password=secret", "showFiles=true"})
            Assert.True(api.SetParameter(parameter.Split('=')[0], parameter.Split('=')[1]));
        return api;
    }

    [Fact]
    public void DownloadsAndDeletesAnArchivedDocument()
    {
        Assert.Equal(0, Execute(WriteConfig("6@", "secret", "1", "Letter.Subject"), new[] {"Letter.Subject"},
            new[] {"Offer", "offer.txt"}, new[] {"Reminder", "reminder.txt"}));
        var letters = Archive().Elements("document").ToList();
        Assert.Equal(new[] {"1", "2"}, letters.Select(d => Value(d, 2)));   // the counter field

        var api = Connect();
        var target = Path.Combine(_dir, "download");
        var id = (string) letters[1].Attribute("no") + "@6@";
        Assert.Equal("reminder.txt", Assert.Single(api.GetNodes(id)).Name);
        Assert.True(api.Wrapper.Download(id, target));
        Assert.Equal("content of reminder.txt", File.ReadAllText(Path.Combine(target, "reminder.txt")));

        Assert.True(api.Wrapper.Delete(id));
        Assert.False(api.Wrapper.Delete(id));
        Assert.Equal(new[] {"Offer"}, Archive().Elements("document").Select(d => Value(d, 1)));
    }

    [Fact]
    public void KeywordFieldOffersItsListAndTakesNoOtherWord()
    {
        var api = Connect();
        var kind = Assert.Single(api.GetIndexFields("5@@9"), f => f.Id == "3");
        Assert.Equal("List", kind.Type);
        Assert.Equal(new[] {"Invoice", "Credit note"}, api.GetList(kind.List));

        Assert.Equal(-7, Execute(InvoiceConfig(), InvoiceFields, new[] {"INV-9", "Receipt", "C-100", "ACME", "d.txt"}));
        Assert.Empty(Archive().Elements("document"));
    }

    [Fact]
    public void AnUnknownCategoryOrAWrongPasswordArchivesNothing()
    {
        Assert.Equal(-7, Execute(WriteConfig("77@", "secret", "1", "Letter.Subject"), new[] {"Letter.Subject"}, new[] {"Offer", "offer.txt"}));
        Assert.Contains("No category 77", File.ReadAllText(Path.Combine(_dir, "error.txt")));

        Assert.Equal(-7, Execute(WriteConfig("6@", "wrong", "1", "Letter.Subject"), new[] {"Letter.Subject"}, new[] {"Offer", "offer.txt"}));
        Assert.Contains("Invalid credentials", File.ReadAllText(Path.Combine(_dir, "error.txt")));
        Assert.Empty(Archive().Elements("document"));
    }
}
