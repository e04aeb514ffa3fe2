using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using DraneTia;
using IPSxCore;
using IPSxCore.Exceptions;
using Xunit;

// 015 (DraneTia.DrareNo), the connector host, against built connectors and their stand-ins: 037 on
// a vault folder, 043 on an archive folder, 044 on folders. The settings are the plug-in factory's as
// PluginManager loads it; the run starts just behind the licence check of ConnectorDrareNo.Begin.
public class DraneTiaDrareNoTests : IDisposable
{
    const string ImageSource = "System.Windows.Media.ImageSource, PresentationCore, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35";

    /// <summary>
    /// A fact on code that names a WPF type (the project's items have icons): skipped where it can't
    /// be loaded.
    /// </summary>
    public sealed class NeedsFactAttribute : FactAttribute
    {
        public NeedsFactAttribute(string type)
        {
            if (Type.GetType(type) == null)
                Skip = type.Split(',')[0] + " can't be loaded here";
        }
    }

    /// <summary>
    /// New settings from the factory PluginManager loads from DraneTia.DrareNo.dll; where Mono can't
    /// load the factory (its editor member is a WPF Control), made without it.
    /// </summary>
    static ConnectorDrareNoSettings NewSettings(string target)
    {
        PluginManager.Load(typeof(ConnectorDrareNoSettings).Assembly.Location);
        var settings = (ConnectorDrareNoSettings)PluginManager.GetFactory("ConnectorDrareNo")?.CreateSettings() ?? new ConnectorDrareNoSettings(null);
        settings.Target = target;
        return settings;
    }

    const string VaultGuid = "{6A1D2C3E-0F00-4B7A-9C11-000000000015}";
    readonly string _dir = Path.Combine(Path.GetTempPath(), "dranetia-drareno-" + Guid.NewGuid().ToString("N"));

    public DraneTiaDrareNoTests()
    {
        var vault = Path.Combine(_dir, "vaults", "Sales");
        Directory.CreateDirectory(vault);
        Environment.SetEnvironmentVariable("MFILES_VAULTS", Path.Combine(_dir, "vaults"));
        File.WriteAllText(Path.Combine(vault, "vault.xml"), $@"<vault guid=""{VaultGuid}"" name=""Sales"">
  <user name=""capture"" password=""secret""/>
  <objtype id=""0"" singular=""Document"" real=""true"" files=""true"" adding=""true""/>
  <objtype id=""100"" singular=""Customer""/>
  <propertydef id=""0"" name=""Name or title"" type=""Text""/>
  <propertydef id=""1020"" name=""Customer"" type=""Lookup"" list=""100""/>
  <class id=""1"" name=""Invoice"" type=""0"" nameprop=""0""><property id=""0"" required=""true""/><property id=""1020""/></class>
</vault>");
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("MFILES_VAULTS", null);
        Environment.SetEnvironmentVariable("THEREFORE_ARCHIVE", null);
        Directory.Delete(_dir, true);
    }

    static ConnectorDrareNoSettings Vault()
    {
        var settings = NewSettings("DrareNo.MFiles.dll");
        settings.Server = "127.0.0.1";
        settings.Auth = 2;
        settings.Username = "capture";
        settings.Password = "secret";
        return settings;
    }

    [Fact]
    public void TheChosenTargetListsItsVaultsTypesClassesAndIndexFields()
    {
        var settings = Vault();
        Assert.False(settings.IsRegistered());
        settings.Connect(); // M-Files connects once a vault is chosen: its page judges by Initialized
        Assert.True(settings.Initialized, settings.GetErrorMessage(settings.Config.GetLastError()));

        Assert.True(settings.GetDatabases());
        settings.Database = Assert.Single(settings.Databases, d => d.Name == "Sales");
        Assert.True(settings.GetObjectTypes(""));
        settings.ObjectType = Assert.Single(settings.ObjectTypes);
        Assert.True(settings.GetObjectClasses(settings.ObjectType.Id));
        settings.ObjectClass = Assert.Single(settings.ObjectClasses);
        Assert.True(settings.GetIndexFields(settings.ObjectClass.Id));

        Assert.Equal(new[] { "Name or title", "Customer" }, settings.IndexFields.Select(f => f.Name));
        var customer = settings.FieldsMapping.Single(m => m.Target == "1020");
        Assert.Equal("drareno:100", customer.Provider);
        Assert.True(settings.FieldsMapping.Single(m => m.Target == "0").Required);
    }

    [NeedsFact(ImageSource)]
    public void MappedFieldsAndTheConnectorConfigurationAreWrittenAndReadBack()
    {
        var settings = Vault();
        settings.Database = new Database(VaultGuid, "Sales");
        settings.ObjectType = new ObjectType("0", "Document");
        settings.ObjectClass = new ObjectClass("1", "Invoice");
        settings.Overwrite = ConnectorDrareNoSettings.OverwriteOptions.Update;
        settings.ImageMode = settings.EliminateCounterForSingleDocument = settings.OverwriteExistingFiles = true;
        settings.FieldsMapping.Add(new FieldMapping("Invoice.Customer", "1020") { Name = "Customer", Type = "list", Provider = "drareno:100", Required = true });

        var text = new StringBuilder();
        using (var xml = XmlWriter.Create(text))
            settings.WriteSettings(xml);
        var read = NewSettings("");
        using (var xml = XmlReader.Create(new StringReader(text.ToString())))
        {
            xml.MoveToContent();
            read.Read(xml);
        }

        Assert.True(read.ImageMode && read.EliminateCounterForSingleDocument && read.OverwriteExistingFiles);
        var mapping = Assert.Single(read.FieldsMapping);
        Assert.Equal(("Customer", "list", "drareno:100", true), (mapping.Name, mapping.Type, mapping.Provider, mapping.Required));

        var config = Path.Combine(_dir, "config.xml");
        read.WriteConfig(config);
        var connection = XElement.Load(config).Element("connection");
        Assert.Equal(new[] { "127.0.0.1", VaultGuid, "2" }, new[] { "server", "database", "authmode" }.Select(a => (string)connection.Attribute(a)));
        var rule = connection.Element("ruleset").Element("rule");
        Assert.Equal(new[] { "0", "1", "3" }, new[] { "type", "class", "overwrite" }.Select(a => (string)rule.Attribute(a)));
        var output = new DrareNo.Api.Output();
        Assert.True(output.Load(read.Target) && output.Initialize(config, "", ""));
    }

    [Fact]
    public void ABatchOfTwoDocumentsGoesToTheToolboxAsFoldersFilesAndSignals()
    {
        var outDir = Path.Combine(_dir, "out");
        Directory.CreateDirectory(outDir);
        var config = Path.Combine(_dir, "toolbox.xml");
        File.WriteAllText(config, "<config target='DrareNo.Toolbox.dll'><connection name='(Default)' server='" + outDir + "'><ruleset name='(Default)'>"
            + "<rule type='folder' name='fields[\"Invoice.Number\"]' overwrite='1'/><rule type='file' name='filename' overwrite='0'/>"
            + "<rule type='signal' path='\"" + outDir + "\"' name='\"batch.txt\"' overwrite='3'><fragment label='StartBatch'>[${name} ${fields[\"Mail.Sender\"]}]</fragment>"
            + "<fragment label='StartDocument'>(${name}</fragment><fragment label='AddObject'> #${fields[\"Number\"]}:</fragment>"
            + "<fragment label='AddFile'> ${filename}</fragment><fragment label='EndDocument'>)</fragment><fragment label='EndBatch'>[/${name}]</fragment></rule>"
            + "</ruleset></connection></config>");
        var settings = NewSettings("DrareNo.Toolbox.dll");
        settings.ImageMode = true;
        settings.ConfigFile = config;
        var factory = PluginManager.GetFactory("ConnectorDrareNo");
        if (factory != null)
            Assert.Throws<UserException>(() => PluginManager.GetPlugin(factory).Begin(settings));
        Assert.False(settings.IsRegistered());

        var mail = new IndexingType(ItemType.Batch, "Mail");
        mail.Fields.Add(new FieldDescriptor("Sender", Types.Text));
        var invoice = new IndexingType(ItemType.Document, "Invoice");
        invoice.Fields.Add(new FieldDescriptor("Number", Types.Text));
        var batch = new Folder(ItemType.Batch, "B1") { IndexingType = mail };
        batch["Sender"].Value = "alice";
        Export(settings, batch, d =>
        {
            var document = new Document("D" + d) { IndexingType = invoice };
            document["Number"].Value = "INV-" + d;
            return document;
        });

        Assert.Equal(new[] { "p1.png", "p2.png" }, Directory.GetFiles(Path.Combine(outDir, "INV-1")).Select(Path.GetFileName).OrderBy(f => f));
        Assert.Equal(new[] { "p3.png", "p4.png" }, Directory.GetFiles(Path.Combine(outDir, "INV-2")).Select(Path.GetFileName).OrderBy(f => f));
        Assert.Equal("[B1 alice](D1 #INV-1: p1.png p2.png)(D2 #INV-2: p3.png p4.png)[/B1]", File.ReadAllText(Path.Combine(outDir, "batch.txt")));
    }

    /// <summary>
    /// The connector run over a batch of two documents of two colour pages each (p1.png to p4.png; duplex: with a rear
    /// side each, p1r.png to p4r.png), as an export streams them: the input hands each image on as a front.
    /// </summary>
    void Export(ConnectorDrareNoSettings settings, Folder batch, Func<int, Document> newDocument, bool duplex = false)
    {
        var batchNode = new Node(ItemType.Root, "Root").Add(new Node(batch));
        var context = new ConnectorDrareNo.Context(settings) { Stream = new StreamContext(new GlobalContext()) };
        for (var d = 1; d <= 2; d++)
        {
            var documentNode = batchNode.Add(new Node(newDocument(d)));
            for (var p = 1; p <= 2; p++)
            {
                var page = new Page(p.ToString());
                var pageNode = documentNode.Add(new Node(page));
                foreach (var front in duplex ? new[] { true, false } : new[] { true })
                {
                    var file = Path.Combine(_dir, "p" + (2 * d + p - 2) + (front ? "" : "r") + ".png");
                    using (var bitmap = new System.Drawing.Bitmap(8, 8))
                        bitmap.Save(file, System.Drawing.Imaging.ImageFormat.Png);
                    var image = new Image(file);
                    pageNode.Add(new Node(image)).IsFront = front;
                    context.Stream.Global.Page = page;
                    context.Stream.Global.Image = image;
                    context.Stream.LastImage = p == 2 && !(duplex && front);
                    context.Run();
                }
            }
        }
        context.End();
        context.Free();
    }

    // A captured duplex batch (documents of no kind) goes to IRISXtract's hot folder (035, which needs no licence): a
    // folder per document with its fields and each page's front and rear, colour sides as JPEG, then the batch's marker.
    [Fact]
    public void ABatchGoesToTheIRISXtractHotFolderWithItsDocumentsAndPages()
    {
        var hot = Directory.CreateDirectory(Path.Combine(_dir, "hot")).FullName;
        var config = Path.Combine(_dir, "xtract.xml");
        File.WriteAllText(config, "<config target='DrareNo.IRISXtract.dll'><connection name='(Default)' server='" + hot + "'><ruleset name='(Default)'><rule/></ruleset></connection></config>");
        var settings = NewSettings("DrareNo.IRISXtract.dll");
        settings.ImageMode = true;
        settings.ConfigFile = config;
        Assert.True(settings.IsRegistered());

        Export(settings, new Folder(ItemType.Batch, "B1"), d => new Document("D" + d), true);

        var files = Directory.GetFiles(Path.Combine(hot, "data"), "*", SearchOption.AllDirectories);
        Assert.Equal(new[] { "B1/U00000001/D00000001/P00000001FC.jpg", "B1/U00000001/D00000001/P00000001RC.jpg", "B1/U00000001/D00000001/P00000002FC.jpg",
            "B1/U00000001/D00000001/P00000002RC.jpg", "B1/U00000001/D00000001/para.dat", "B1/U00000001/D00000002/P00000001FC.jpg", "B1/U00000001/D00000002/P00000001RC.jpg",
            "B1/U00000001/D00000002/P00000002FC.jpg", "B1/U00000001/D00000002/P00000002RC.jpg", "B1/U00000001/D00000002/para.dat", "B1/para.dat" },
            files.Select(f => f.Substring(hot.Length + 6)).OrderBy(f => f, StringComparer.Ordinal));
        Assert.All(files.Where(f => f.EndsWith(".jpg")), f => Assert.Equal(new byte[] { 0xFF, 0xD8 }, File.ReadAllBytes(f).Take(2)));
        Assert.True(File.Exists(Path.Combine(hot, "signal", "B1.scanned")));
    }

    [Fact]
    public void AKeywordListOfTheConnectorIsRegisteredAsADataSource()
    {
        var archive = Path.Combine(_dir, "archive");
        Directory.CreateDirectory(archive);
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Therefore", "archive.xml"), Path.Combine(archive, "archive.xml"));
        Environment.SetEnvironmentVariable("THEREFORE_ARCHIVE", archive);
        var settings = NewSettings("drareno.therefore.dll");
        settings.Username = "scan";
        settings.Password = "secret";
        settings.ObjectType = new ObjectType("5@@9", "Invoices");

        Assert.True(settings.RegisterDataSources());

        var providers = (Dictionary<string, IDataSourceProvider>)typeof(DataSourceContext)
            .GetField("_providers", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(DataSourceContext.Instance);
        // the keyword list of field 3 and the lists of the case's fields 5 and 6
        Assert.Equal(new[] { "drareno:5@@9/3", "drareno:5@@9/5", "drareno:5@@9/6" }, providers.Where(p => p.Value == settings).Select(p => p.Key).OrderBy(k => k));
        Assert.Equal(new[] { "Invoice", "Credit note" }, (List<string>)settings.GetValues("drareno:5@@9/3"));
    }

    [Fact]
    public void TargetNamesFollowTheConnectorFiles()
    {
        Assert.Equal("M-Files", NewSettings("").GetTargetName("DrareNo.MFiles.dll"));
        Assert.True("DrareNo.IRISXtract.dll".UsesSignals());
        Assert.True("drareno.irisxtract.dll".Is(Targets.BrarozoXtract));
        Assert.True("DrareNo.IRISDocumentServer.dll".Accept("server"));
    }
}
