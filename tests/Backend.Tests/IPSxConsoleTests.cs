using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO.Compression;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using BitMiracle.LibTiff.Classic;
using CyvaTixApi;
using IPSxCore;
using Xunit;

// 007 (IPSxConsole.exe) started as its own process on what is made here. The jobs past the licence
// checks (the OCR engine's modules, the AutoCapture feature) start just behind them: a small host
// marks those checks as passed, then runs IPSxConsole.exe's Main in its process.
public class IPSxConsoleTests : IDisposable, IClassFixture<IPSxConsoleRepository>
{
    private static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
    private readonly string _dir = Path.Combine(Path.GetTempPath(), "ipsxconsole-" + Guid.NewGuid().ToString("N"));
    private readonly IPSxConsoleRepository _repository;

    public IPSxConsoleTests(IPSxConsoleRepository repository)
    {
        _repository = repository;
        Directory.CreateDirectory(Path.Combine(_dir, "home"));
    }

    public void Dispose() => Directory.Delete(_dir, true);

    private const string HostSource = @"
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
static class BehindTheGates
{
    static int Main(string[] args)
    {
        typeof(CyvaTixApi.Service).GetProperty(""Modules"").SetValue(null, CyvaTixApi.Modules.All);
        // The console makes its licence (Safenet2.Create) before it asks for AutoCapture; that forgets earlier answers.
        var answers = (Dictionary<string, bool>)typeof(IPSxCore.Feature).GetField(""checkedFeatures"", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        bool made = IPSxCore.Safenet2.HasInstance;
        new Thread(() => { while (true) { if (IPSxCore.Safenet2.HasInstance) lock (answers) answers[""AutoCapture""] = true; Thread.Sleep(10); } }) { IsBackground = true }.Start();
        // The barcode stamps in the loaded project's stack hold the barcode library's licence object (its check made);
        // a project still being loaded is looked at again.
        new Thread(() => { while (true) { try { StampsBehindTheGate(); } catch (Exception) { } Thread.Sleep(10); } }) { IsBackground = true }.Start();
        // The program beside the host, or the one IPSXCONSOLE names (the host itself being named IPSxConsole.exe).
        return AppDomain.CurrentDomain.ExecuteAssembly(Environment.GetEnvironmentVariable(""IPSXCONSOLE"") ?? AppDomain.CurrentDomain.BaseDirectory + ""IPSxConsole.exe"", args);
    }

    static void StampsBehindTheGate()
    {
        foreach (var operation in CyvaTixApi.Project.Current.Operations)
        {
            var stack = operation.GetType().GetProperty(""Stack"")?.GetValue(operation);
            foreach (var step in stack == null ? new object[0] : (System.Collections.IEnumerable)stack.GetType().GetProperty(""Elements"").GetValue(stack))
            {
                var settings = step.GetType().GetProperty(""Settings"").GetValue(step);
                var licence = settings.GetType().GetField(""_license"", BindingFlags.NonPublic | BindingFlags.Instance);
                if (licence != null && licence.GetValue(settings) == null)
                    licence.SetValue(settings, Activator.CreateInstance(licence.FieldType));
            }
        }
    }
}";

    internal static readonly Lazy<string> Host = new Lazy<string>(() =>
    {
        string exe = Path.Combine(Bin, "IPSxConsoleBehindTheGates.exe");
        var options = new CompilerParameters(new[] { "System.dll", Path.Combine(Bin, "IPSxCore.dll"), Path.Combine(Bin, "CyvaTixApi.dll") }, exe) { GenerateExecutable = true };
        var result = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(options, HostSource);
        Assert.False(result.Errors.HasErrors, string.Join("\n", result.Errors.Cast<CompilerError>()));
        return exe;
    });

    /// <summary>Starts the program (behind the gates when asked) with HOME in the test's folder.</summary>
    private Process Start(bool behindTheGates, params string[] args)
    {
        string exe = behindTheGates ? Host.Value : Path.Combine(Bin, "IPSxConsole.exe");
        var start = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\"")))
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        start.EnvironmentVariables["HOME"] = Path.Combine(_dir, "home");
        start.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(_dir, "home", ".config");
        // The expression files are written in French culture, as the harness reads them.
        start.EnvironmentVariables["LANG"] = "fr_FR.UTF-8";
        return Process.Start(start);
    }

    /// <summary>Runs the program to its end: exit code and output.</summary>
    private (int code, string output, string error) Run(bool behindTheGates, params string[] args)
    {
        using (var process = Start(behindTheGates, args))
        {
            var error = process.StandardError.ReadToEndAsync();
            string output = process.StandardOutput.ReadToEnd();
            Assert.True(process.WaitForExit(120000), "IPSxConsole did not end");
            return (process.ExitCode, output, error.Result);
        }
    }

    /// <summary>IPSxConsole.exe.config beside the program, its Repository setting pointing at the folder.</summary>
    private static void SetRepository(string folder)
    {
        string config = Path.Combine(Bin, "IPSxConsole.exe.config");
        var document = XDocument.Load(config);
        document.Root.Element("appSettings").Elements("add").Single(e => (string)e.Attribute("key") == "Repository").SetAttributeValue("value", folder);
        document.Save(config);
    }

    /// <summary>A black-and-white page image of 200 dpi (as a scanner gives it), 200 pixels wide and height high.</summary>
    internal static string Picture(string path, int height = 100)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        using (var tiff = Tiff.Open(path, "w"))
        {
            tiff.SetField(TiffTag.IMAGEWIDTH, 200);
            tiff.SetField(TiffTag.IMAGELENGTH, height);
            tiff.SetField(TiffTag.BITSPERSAMPLE, 1);
            tiff.SetField(TiffTag.SAMPLESPERPIXEL, 1);
            tiff.SetField(TiffTag.PHOTOMETRIC, Photometric.MINISWHITE);
            tiff.SetField(TiffTag.XRESOLUTION, 200.0);
            tiff.SetField(TiffTag.YRESOLUTION, 200.0);
            tiff.SetField(TiffTag.RESOLUTIONUNIT, ResUnit.INCH);
            for (int row = 0; row < height; row++)
                tiff.WriteScanline(Enumerable.Repeat((byte)(row / 10 % 2 * 0xFF), 25).ToArray(), row);
        }
        return path;
    }

    [Fact]
    public void WrongCallPrintsTheNameAndExitsOne()
    {
        var (code, output, _) = Run(false, "-capture", "Capture", _dir);
        Assert.Equal(1, code);
        Assert.Equal("IPSxConsole", output.Trim());
    }

    [Fact]
    public void TestRunsTheExpressionFileAndReportsItsFailures()
    {
        string expressions = Directory.CreateDirectory(Path.Combine(_dir, "repository", "Expressions")).FullName;
        File.Copy(Path.Combine(Bin, "Expressions", "ExpressionEngine.xml"), Path.Combine(expressions, "ExpressionEngine.xml"));
        File.WriteAllText(Path.Combine(expressions, "Wrong.xml"), "<expressions>\n  <integer value=\"3\">1 + 2</integer>\n  <double value=\"2,5\">1 + 1</double>\n</expressions>\n");
        SetRepository(Path.Combine(_dir, "repository"));

        Assert.Equal(0, Run(false, "-test", "ExpressionEngine").code);
        Assert.Empty(XDocument.Load(Path.Combine(_dir, "home", "ExpressionEngine_OK.xml")).Root.Elements());

        Assert.Equal(1, Run(false, "-test", "-v", "Wrong").code);
        Assert.Equal(new[] { "1 + 1" }, XDocument.Load(Path.Combine(_dir, "home", "Wrong.xml")).Root.Elements("Expression").Select(e => e.Value));
        Assert.False(File.Exists(Path.Combine(_dir, "home", "Wrong_OK.xml")));
    }

    // A project zip as 021 exports it (a top folder per project), captured from a folder and exported by
    // a copy-files destination into the export folder, whose listing must be the reference's.
    [Fact]
    public void TestImportsCapturesAndExportsAProjectZipAsItsReferenceLists()
    {
        string page = Picture(Path.Combine(_dir, "in", "a1.tif"));
        File.SetLastWriteTime(page, DateTime.Now.AddHours(-1));
        string repository = Directory.CreateDirectory(Path.Combine(_dir, "repository")).FullName, home = Path.Combine(_dir, "home");
        using (var zip = new ZipArchive(File.Create(Path.Combine(repository, "Invoices.zip")), ZipArchiveMode.Create))
        using (var writer = new StreamWriter(zip.CreateEntry("Invoices/project.ipsx").Open()))
            writer.Write("<Project version=\"8\" input=\"Folders\"><Name>Invoices</Name>" +
                "<InputType name=\"Folders\" plugin=\"InputFile\" default=\"true\"><Plugin factory=\"InputFile\" wildcard=\"*.tif\" interactive=\"False\" hierarchical=\"True\"><Filepath>\"" + Path.Combine(_dir, "in") + "\"</Filepath></Plugin></InputType>" +
                "<BatchDefinitions><BatchDefinition name=\"Batch\" /></BatchDefinitions><OutputTypes><OutputType name=\"Copy\"><OutputDestination id=\"ConnectorCopyFile\">" +
                "<Plugin factory=\"ConnectorCopyFile\" imageMode=\"True\"><Filepath>\"" + Path.Combine(home, "Invoices") + "\"</Filepath></Plugin></OutputDestination></OutputType></OutputTypes></Project>");
        using (var xml = XmlWriter.Create(Path.Combine(repository, "Invoices.xml"), IPSxCore.Extensions.Xml.Settings))
            new XElement("folder", new XAttribute("name", "Invoices"), new XElement("file", new XAttribute("name", "a1.tif"), new XAttribute("size", new FileInfo(page).Length))).WriteTo(xml);
        SetRepository(repository);

        // On a machine without a repository the harness makes it, then stops at its login: no user yet.
        Assert.Equal(1, Run(false, "-test", "Invoices").code);
        string users = Path.Combine(Directory.GetDirectories(Path.Combine(home, ".config")).Single(), "LocalProjects", "users.ipmx");
        File.WriteAllText(users, new XElement("Users", new XElement("User", new XAttribute("guid", Guid.NewGuid()), new XAttribute("name", "guest"), new XAttribute("password", Crypto.HashPwd("")), new XAttribute("status", "Active"))).ToString());

        Assert.Equal(0, Run(false, "-test", "Invoices").code);
        Assert.True(File.Exists(Path.Combine(home, "Invoices_OK.xml")));
        Assert.True(File.Exists(Path.Combine(home, "Invoices", "a1.tif")));

        // Run again, the zip replaces the project under its name; and again once the project is gone from the list (as
        // the manager deletes it, leaving the station's copy).
        string list = Path.Combine(Path.GetDirectoryName(users), "Projects.ipmx");
        foreach (bool deleted in new[] { false, true })
        {
            if (deleted)
            {
                var projects = XDocument.Load(list);
                projects.Root.Elements().Remove();
                projects.Save(list);
            }
            File.Delete(Path.Combine(home, "Invoices_OK.xml"));
            Assert.Equal(0, Run(false, "-test", "Invoices").code);
            Assert.True(File.Exists(Path.Combine(home, "Invoices_OK.xml")));
            Assert.Equal(new[] { "Invoices" }, XDocument.Load(list).Root.Elements().Select(p => (string)p.Attribute("name")));
        }
    }

    /// <summary>The output plug-in's document built out of process, as OutputContext hands it over: its config.xml (settings, output, page files).</summary>
    private string PdfConfig(params string[] pages)
    {
        PluginManager.Load(Path.Combine(Bin, "DraneTia.Output.dll"));
        string config = Path.Combine(_dir, "doc.pdf.Images", "config.xml");
        Directory.CreateDirectory(Path.GetDirectoryName(config));
        using (var writer = XmlWriter.Create(config, IPSxCore.Extensions.Xml.Settings))
        {
            writer.WriteStartElement("Config");
            writer.WriteAttributeString("threads", "1");
            writer.WriteStartElement("Settings");
            PluginManager.CreateSettings("OutputPdf").Write(writer);
            writer.WriteEndElement();
            writer.WriteStartElement("Output");
            writer.WriteCData(Path.Combine(_dir, "out", "doc.pdf"));
            writer.WriteEndElement();
            foreach (string page in pages)
            {
                writer.WriteStartElement("File");
                writer.WriteCData(Picture(Path.Combine(_dir, page)));
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
        return config;
    }

    [Fact]
    public void ExecBuildsTheOutputsDocumentAndCountsItsPages()
    {
        string config = PdfConfig("p1.tif", "p2.tif", "p3.tif");

        Assert.Equal(0, Run(true, "-exec", "Capture", Path.Combine(_dir, "root"), config, "OutputPdf").code);

        using (var pdf = PdfSharp.Pdf.IO.PdfReader.Open(Path.Combine(_dir, "out", "doc.pdf"), PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import))
            Assert.Equal(3, pdf.PageCount);
        Assert.Equal("3", File.ReadAllText(Path.Combine(_dir, "out", "doc.pdf.counter")));
    }

    // A plain run stops at the OCR engine's licence: the refusal is what the caller reads on stderr.
    [Fact]
    public void PlainExecStopsAtTheOcrLicence()
    {
        var (code, _, error) = Run(false, "-exec", "Capture", Path.Combine(_dir, "root"), PdfConfig("p1.tif"), "OutputPdf");
        Assert.Equal(1, code);
        Assert.Contains("licence key is not valid", error);
        Assert.False(File.Exists(Path.Combine(_dir, "out", "doc.pdf")));
    }

    private string Data => _repository.Data;

    private string Repository => Path.Combine(Data, "LocalProjects", "Batches");

    /// <summary>Registers a project as a managed project (and a batch of it, with a page given); see IPSxConsoleRepository.</summary>
    private string[] Register(string name, string page, params ActivityStatus[] statuses) => _repository.Register(name, Path.Combine(_dir, "in"), page, statuses);

    /// <summary>Where the batch stands: its activity and status, as the repository marks them ("Validation.Completed").</summary>
    private string State(string project, string batch) =>
        Path.GetFileName(Directory.GetFiles(Path.Combine(Repository, project), batch + ".ac.*").Single()).Substring(batch.Length + 4).Replace(".0", "");

    /// <summary>The stored tree of the batch (its Batch.xml).</summary>
    private XElement Content(string project, string batch) => XDocument.Load(Path.Combine(Repository, project, batch, "Batch.xml")).Root;

    // The service hands a batch on in Ready (022); the console takes it (007 checks Pending: the same state).
    [Fact]
    public void ValidateTakesAReadyBatchAndCompletesIt()
    {
        var ids = Register("Validated", Picture(Path.Combine(_dir, "p1.tif")), ActivityStatus.Completed, ActivityStatus.Ready);
        Assert.Equal("Validation.Ready", State(ids[0], ids[1]));

        Assert.Equal(0, Run(true, "-validate", "Capture", Data, ids[0], ids[1]).code);

        Assert.Equal("Validation.Completed", State(ids[0], ids[1]));
        Assert.Single(Content(ids[0], ids[1]).Descendants("Node").Where(n => (string)n.Attribute("type") == "Image"));
        Assert.Empty(Directory.GetFiles(Path.Combine(Repository, ids[0]), "*.lock"));
    }

    /// <summary>The document type as the designer's wizard makes it, with a required number field and a naming rule.</summary>
    private static void InvoiceType()
    {
        var document = new DocumentDefinition { IsDefault = true, DisplayName = "Document", Naming = new IPSxCore.Expression.StringExpression("\"Invoice \" + Document.Index") };
        document.Fields.Add(new FieldDescriptor("Total", Types.Number) { IsRequired = true });
        document.Parent = Project.Current.Documents;
    }

    // The document type and its field are saved with the project and loaded by the console, which keeps the field in the batch.
    [Fact]
    public void ValidateLoadsTheSavedDocumentTypeAndKeepsItsField()
    {
        var ids = _repository.Register("Invoiced", Path.Combine(_dir, "in"), Picture(Path.Combine(_dir, "p1.tif")), new[] { ActivityStatus.Completed, ActivityStatus.Ready },
            design: InvoiceType, fields: new Dictionary<string, object> { ["Total"] = 12.5 });

        Assert.Equal(0, Run(true, "-validate", "Capture", Data, ids[0], ids[1]).code);

        Assert.Equal("Validation.Completed", State(ids[0], ids[1]));
        var document = Content(ids[0], ids[1]).Descendants("Node").Single(n => (string)n.Attribute("type") == "Document");
        Assert.Equal("Document", (string)document.Attribute("kind"));
        Assert.Equal("12.5", (string)document.Elements("Field").Single(f => (string)f.Attribute("name") == "Total").Attribute("value"));
    }

    [Fact]
    public void ExportWritesTheImagesAndFlagsTheBatchExported()
    {
        var ids = Register("Exported", Picture(Path.Combine(_dir, "p1.tif")), ActivityStatus.Completed, ActivityStatus.Ready, ActivityStatus.Completed, ActivityStatus.Ready);
        Assert.Equal("Exportation.Ready", State(ids[0], ids[1]));

        Assert.Equal(0, Run(true, "-export", "Capture", Data, ids[0], ids[1]).code);

        Assert.Equal("Exportation.Completed", State(ids[0], ids[1]));
        string document = (string)Content(ids[0], ids[1]).Descendants("Node").Single(n => (string)n.Attribute("type") == "Document").Attribute("id");
        Assert.Equal(new[] { document + "_1.tif" }, Directory.GetFiles(Path.Combine(_dir, "home", "Exported", "Export")).Select(Path.GetFileName));
        Assert.All(Content(ids[0], ids[1]).DescendantsAndSelf("Node").Where(n => (string)n.Attribute("type") != "Page" && (string)n.Attribute("type") != "Image"),
            n => Assert.Equal("true", (string)n.Attribute("exported")));
    }

    // A new process loads the registered project from the repository into the station's copy when that is missing or out of date.
    [Fact]
    public void ExportLoadsTheProjectFromTheRepositoryWithoutTheStationsCopy()
    {
        var ids = Register("Uncopied", Picture(Path.Combine(_dir, "p1.tif")), ActivityStatus.Completed, ActivityStatus.Ready, ActivityStatus.Completed, ActivityStatus.Ready);
        Directory.Delete(Path.Combine(Data, "Projects", "Uncopied"), true);

        Assert.Equal(0, Run(true, "-export", "Capture", Data, ids[0], ids[1]).code);

        Assert.Equal("Exportation.Completed", State(ids[0], ids[1]));
        Assert.Single(Directory.GetFiles(Path.Combine(_dir, "home", "Uncopied", "Export")));
        Assert.True(File.Exists(Path.Combine(Data, "Projects", "Uncopied", "project.ipsx")));
    }

    /// <summary>The number of pages of a TIFF file.</summary>
    private static int Pages(string path)
    {
        using (var tiff = Tiff.Open(path, "r"))
            return tiff.NumberOfDirectories();
    }

    // Each output type writes into its own folder; the document's file is made anew, ended at the document's last
    // image and handed to the destination (a copy of the documents).
    [Fact]
    public void ExportWritesEachOutputTypesFilesApartAndHandsOnTheDocumentsFile()
    {
        string copies = Path.Combine(_dir, "copies");
        var ids = _repository.Register("TwoOutputs", Path.Combine(_dir, "in"), Picture(Path.Combine(_dir, "p1.tif")), new[] { ActivityStatus.Completed, ActivityStatus.Ready, ActivityStatus.Completed, ActivityStatus.Ready },
            outputTypes: "<OutputType name=\"Pages\"><OutputFormat id=\"OutputImageFile\"><Plugin factory=\"OutputImageFile\" format=\"tif\" /></OutputFormat></OutputType>" +
            "<OutputType name=\"Docs\"><OutputFormat id=\"AdvancedOutputImageFile\"><Plugin factory=\"AdvancedOutputImageFile\" format=\"tif\" /></OutputFormat>" +
            "<OutputDestination id=\"ConnectorCopyFile\"><Plugin factory=\"ConnectorCopyFile\" imageMode=\"False\"><Filepath>\"" + copies + "\"</Filepath></Plugin></OutputDestination></OutputType>");
        string document = (string)Content(ids[0], ids[1]).Descendants("Node").Single(n => (string)n.Attribute("type") == "Document").Attribute("id");
        string file = document + "_1.tif", docs = Path.Combine(_dir, "home", "TwoOutputs", "Docs");
        // A file of the same name left by an earlier export.
        Picture(Path.Combine(docs, file));

        Assert.Equal(0, Run(true, "-export", "Capture", Data, ids[0], ids[1]).code);

        Assert.Equal(1, Pages(Path.Combine(_dir, "home", "TwoOutputs", "Pages", file)));
        Assert.Equal(1, Pages(Path.Combine(docs, file)));
        Assert.Equal(new[] { file }, Directory.GetFiles(copies).Select(Path.GetFileName));
    }

    // Two output types, each writing the document's file and mailing it per document, in one export: each mail carries
    // only its own output type's file.
    [Fact]
    public void EachOutputTypesMailCarriesOnlyItsOwnFiles()
    {
        string mails = Path.Combine(_dir, "mails");
        var server = DraneTiaMailTests.StartSmtpServer(mails, out int port);
        try
        {
            string Type(string name) => "<OutputType name=\"" + name + "\"><OutputFormat id=\"AdvancedOutputImageFile\"><Plugin factory=\"AdvancedOutputImageFile\" format=\"tif\" /></OutputFormat>" +
                "<OutputDestination id=\"ConnectorMail\"><Plugin factory=\"ConnectorMail\" protocol=\"smtp\"><EmailServiceProvider name=\"SMTP\" host=\"127.0.0.1\" port=\"" + port +
                "\" username=\"scan@example.com\" password=\"secret\" /><To>\"" + name + "@example.com\"</To>\n</Plugin></OutputDestination></OutputType>";
            var ids = _repository.Register("TwoMails", Path.Combine(_dir, "in"), Picture(Path.Combine(_dir, "p1.tif")), new[] { ActivityStatus.Completed, ActivityStatus.Ready, ActivityStatus.Completed, ActivityStatus.Ready },
                outputTypes: Type("first") + Type("second"));

            Assert.Equal(0, Run(true, "-export", "Capture", Data, ids[0], ids[1]).code);
        }
        finally
        {
            server.Kill();
        }

        var sent = Directory.GetFiles(mails, "*.eml").Select(File.ReadAllText).ToArray();
        Assert.Equal(new[] { "To: first@example.com", "To: second@example.com" }, sent.Select(m => m.Split('\n').First(l => l.StartsWith("To: ")).Trim()).OrderBy(t => t));
        Assert.All(sent, mail => Assert.Single(mail.Split('\n').Where(l => l.Contains("attachment;"))));
    }

    /// <summary>The height of each page of a TIFF file.</summary>
    private static int[] Heights(string path)
    {
        using (var tiff = Tiff.Open(path, "r"))
            return Enumerable.Range(0, tiff.NumberOfDirectories()).Select(i => tiff.SetDirectory((short)i) ? tiff.GetField(TiffTag.IMAGELENGTH)[0].ToInt() : 0).ToArray();
    }

    // A duplex batch of two sheets (its sides told apart by their heights): each side is written once, to a file of its own
    // and into the document's file, in order.
    [Fact]
    public void ExportWritesEachSideOfADuplexBatchOnce()
    {
        string sides = string.Join("|", Enumerable.Range(0, 4).Select(i => Picture(Path.Combine(_dir, "s" + i + ".tif"), 100 + i)));
        var ids = _repository.Register("Duplex", Path.Combine(_dir, "in"), sides, new[] { ActivityStatus.Completed, ActivityStatus.Ready, ActivityStatus.Completed, ActivityStatus.Ready },
            outputTypes: "<OutputType name=\"Pages\"><OutputFormat id=\"OutputImageFile\"><Plugin factory=\"OutputImageFile\" format=\"tif\" /></OutputFormat></OutputType>" +
            "<OutputType name=\"Docs\"><OutputFormat id=\"AdvancedOutputImageFile\"><Plugin factory=\"AdvancedOutputImageFile\" format=\"tif\" /></OutputFormat></OutputType>");
        string document = (string)Content(ids[0], ids[1]).Descendants("Node").Single(n => (string)n.Attribute("type") == "Document").Attribute("id");

        Assert.Equal(0, Run(true, "-export", "Capture", Data, ids[0], ids[1]).code);

        Assert.Equal(new[] { 100, 101, 102, 103 }, Enumerable.Range(1, 4).Select(i => Heights(Path.Combine(_dir, "home", "Duplex", "Pages", document + "_" + i + ".tif")).Single()));
        Assert.Equal(new[] { 100, 101, 102, 103 }, Heights(Assert.Single(Directory.GetFiles(Path.Combine(_dir, "home", "Duplex", "Docs"), "*.tif"))));
    }

    // A Bates stack as an output type's operation stamps the page that type's output writes; the stored page, and another
    // output type's, stay as they were.
    [Fact]
    public void ExportStampsTheOutputsPagesNotTheStoredOnes()
    {
        Assert.True(PluginManager.Load("DraneTia.Operation.dll"));
        var (counter, stack) = DraneTiaBatesTests.Bates(0, 0);
        var operations = new StringWriter();
        using (var xml = XmlWriter.Create(operations, new XmlWriterSettings { ConformanceLevel = ConformanceLevel.Fragment }))
            new SettingsCollection("Operations", null) { counter, stack }.Write(xml);
        var ids = _repository.Register("BatesExport", Path.Combine(_dir, "in"), Picture(Path.Combine(_dir, "p1.tif")), new[] { ActivityStatus.Completed, ActivityStatus.Ready, ActivityStatus.Completed, ActivityStatus.Ready },
            outputTypes: "<OutputType name=\"Export\"><OutputFormat id=\"OutputImageFile\"><Plugin factory=\"OutputImageFile\" format=\"tif\" /></OutputFormat>" + operations + "</OutputType>" +
            "<OutputType name=\"Plain\"><OutputFormat id=\"OutputImageFile\"><Plugin factory=\"OutputImageFile\" format=\"tif\" /></OutputFormat></OutputType>");
        var content = Content(ids[0], ids[1]);
        string document = (string)content.Descendants("Node").Single(n => (string)n.Attribute("type") == "Document").Attribute("id");
        string stored = Path.Combine(Repository, ids[0], ids[1], (string)content.Descendants("Node").Single(n => (string)n.Attribute("type") == "Image").Attribute("path"));
        byte[] before = File.ReadAllBytes(stored);

        Assert.Equal(0, Run(true, "-export", "Capture", Data, ids[0], ids[1]).code);

        Assert.Equal(before, File.ReadAllBytes(stored));
        Assert.True(DraneTiaBatesTests.Changes(stored, Path.Combine(_dir, "home", "BatesExport", "Export", document + "_1.tif")).bottom > 0);
        // Another output type, without the operation, writes the page as stored.
        Assert.Equal((0, 0), DraneTiaBatesTests.Changes(stored, Path.Combine(_dir, "home", "BatesExport", "Plain", document + "_1.tif")));
    }

    // A destination whose settings have an error (a mail without recipient) stops the export before anything is written.
    [Fact]
    public void ExportStopsAtADestinationWithAnError()
    {
        var ids = _repository.Register("MailNoTo", Path.Combine(_dir, "in"), Picture(Path.Combine(_dir, "p1.tif")), new[] { ActivityStatus.Completed, ActivityStatus.Ready, ActivityStatus.Completed, ActivityStatus.Ready },
            outputTypes: "<OutputType name=\"Mail\"><OutputFormat id=\"OutputImageFile\"><Plugin factory=\"OutputImageFile\" format=\"tif\" /></OutputFormat>" +
            "<OutputDestination id=\"ConnectorMail\"><Plugin factory=\"ConnectorMail\" protocol=\"smtp\"><EmailServiceProvider name=\"SMTP\" host=\"127.0.0.1\" port=\"25\" username=\"scan@example.com\" password=\"secret\" /></Plugin></OutputDestination></OutputType>");

        Assert.Equal(1, Run(true, "-export", "Capture", Data, ids[0], ids[1]).code);

        Assert.NotEqual("Exportation.Completed", State(ids[0], ids[1]));
        Assert.False(Directory.Exists(Path.Combine(_dir, "home", "MailNoTo")));
    }

    [Fact]
    public void ExportRefusesABatchThatIsNotReady()
    {
        var ids = Register("NotReady", Picture(Path.Combine(_dir, "p1.tif")), ActivityStatus.Completed, ActivityStatus.Ready, ActivityStatus.Completed);

        Assert.Equal(1, Run(true, "-export", "Capture", Data, ids[0], ids[1]).code);

        Assert.Equal("Validation.Completed", State(ids[0], ids[1]));
        Assert.False(Directory.Exists(Path.Combine(_dir, "home", "NotReady")));
    }

    /// <summary>Waits up to a minute for the test to hold.</summary>
    private static void Until(Func<bool> test)
    {
        for (int i = 0; i < 600 && !test(); i++)
            System.Threading.Thread.Sleep(100);
        Assert.True(test());
    }

    /// <summary>
    /// Writes the start signal as the service does, on a later pass than the one that saw the up signal (the console
    /// watches for it only just after it touches the up signal), and waits until the console has taken it.
    /// </summary>
    private static void StartSignal(string signals)
    {
        System.Threading.Thread.Sleep(2000);
        File.WriteAllText(Path.Combine(signals, "0.start"), "");
        Until(() => !File.Exists(Path.Combine(signals, "0.start")));
    }

    /// <summary>
    /// One capture session of the project as the service runs it (it waits for the up signal, touches a start signal, ends the
    /// console by deleting the up signal): the stored tree of the batch it completed.
    /// </summary>
    private XElement CaptureSession(string project)
    {
        string signals = Path.Combine(Data, "Signals", project);
        using (var console = Start(true, "-capture", "Capture", Data, project))
        {
            Until(() => File.Exists(Path.Combine(signals, "0.up")));
            StartSignal(signals);

            string batch = Path.GetFileNameWithoutExtension(Directory.GetFiles(Path.Combine(Repository, project), "*.ipmx").Single());
            Assert.Equal("Capture.Completed", State(project, batch));

            File.Delete(Path.Combine(signals, "0.up"));
            Assert.True(console.WaitForExit(60000));
            Assert.Equal(0, console.ExitCode);
            return Content(project, batch);
        }
    }

    [Fact]
    public void CaptureRunsASessionPerStartSignalUntilTheUpSignalGoes()
    {
        Picture(Path.Combine(_dir, "in", "a1.tif"));
        Picture(Path.Combine(_dir, "in", "a2.tif"));
        foreach (string file in Directory.GetFiles(Path.Combine(_dir, "in")))
            File.SetLastWriteTime(file, DateTime.Now.AddHours(-1));
        string project = Register("Captured", null)[0];

        var content = CaptureSession(project);
        Assert.Equal(new[] { "a1", "a2" }, content.Descendants("Node").Where(n => (string)n.Attribute("type") == "Image").Select(n => (string)n.Attribute("name")).OrderBy(n => n));
    }

    // Five duplex sheets; the project's operations mark the third sheet's sides and the fourth's front blank (a SetVariable,
    // where a project has its blank-page detection), delete blank pages (the third sheet: a duplex page is taken on its
    // rear), swap the sides and reorder the pages, whose sides are paired: picked up (4, 3, 2, 1).
    [Fact]
    public void CaptureRunsThePageOperationsOnTheBatch()
    {
        for (int i = 1; i <= 10; i++)
            File.SetLastWriteTime(Picture(Path.Combine(_dir, "in", $"p{i:00}.tif")), DateTime.Now.AddHours(-1));
        string project = _repository.Register("Operated", Path.Combine(_dir, "in"), null, new ActivityStatus[0],
            "<Operations><Plugin factory=\"SetVariable\" variable=\"Page.IsBlank\" expression=\"Input.FileName == &quot;p05&quot; || Input.FileName == &quot;p06&quot; || Input.FileName == &quot;p07&quot;\" />" +
            "<Plugin factory=\"Delete\" page=\"True\" expression=\"Page.IsBlank\" />" +
            "<Plugin factory=\"SwapFrontRear\" /><Plugin factory=\"ReorderPage\" mode=\"Reversed\" /></Operations>",
            " duplex=\"True\" sorting=\"SortedByName\"")[0];

        var pages = CaptureSession(project).Descendants("Node").Where(n => (string)n.Attribute("type") == "Page").Select(p => p.Elements("Node")).ToList();
        Assert.Equal(new[] { "p10 p09", "p08 p07", "p04 p03", "p02 p01" }, pages.Select(p => string.Join(" ", p.Select(i => (string)i.Attribute("name")))));
        Assert.All(pages, p => Assert.Equal(new[] { "true", "false" }, p.Select(i => (string)i.Attribute("front"))));
    }

    // The Bates numbering as the wizard sets it up (a counter kept by the project, a stack stamping a prefix and the
    // counter padded to 5 in the footer): two capture sessions of two pages number them 1 to 4, or 1, 2 and again 1, 2
    // when the counter starts again with each batch.
    [Theory]
    [InlineData(0, new[] { 1, 2, 3, 4 })]
    [InlineData(2, new[] { 1, 2, 1, 2 })]
    public void CaptureStampsTheBatesNumbersBatchAfterBatch(int reset, int[] numbers)
    {
        Assert.True(PluginManager.Load("DraneTia.Operation.dll"));
        var (counter, stack) = DraneTiaBatesTests.Bates(0, reset);
        var operations = new StringWriter();
        using (var xml = XmlWriter.Create(operations, new XmlWriterSettings { ConformanceLevel = ConformanceLevel.Fragment }))
            new SettingsCollection("Operations", null) { counter, stack }.Write(xml);
        string project = _repository.Register("Bates" + reset, Path.Combine(_dir, "in"), null, new ActivityStatus[0], operations.ToString())[0];
        string signals = Path.Combine(Data, "Signals", project);

        using (var console = Start(true, "-capture", "Capture", Data, project))
        {
            Until(() => File.Exists(Path.Combine(signals, "0.up")));
            foreach (string batch in new[] { "a", "b" })
            {
                foreach (string file in Directory.GetFiles(Directory.CreateDirectory(Path.Combine(_dir, "in")).FullName))
                    File.Delete(file);
                foreach (string page in new[] { batch + "1", batch + "2" })
                    File.SetLastWriteTime(Picture(Path.Combine(_dir, "in", page + ".tif")), DateTime.Now.AddHours(-1));
                StartSignal(signals);
            }
            File.Delete(Path.Combine(signals, "0.up"));
            Assert.True(console.WaitForExit(60000));
        }

        // Each page, batch after batch in the order captured, is the page stamped here with its number.
        var pages = Directory.GetFiles(Path.Combine(Repository, project), "*.ipmx").Select(Path.GetFileNameWithoutExtension).OrderBy(b => (string)Content(project, b).Element("Node").Attribute("name"))
            .SelectMany(b => Content(project, b).Descendants("Node").Where(n => (string)n.Attribute("type") == "Image").Select(n => Path.Combine(Repository, project, b, (string)n.Attribute("path")))).ToList();
        Assert.Equal(4, pages.Count);
        for (int i = 0; i < 4; i++)
        {
            var stream = new StreamContext(new GlobalContext());
            stream.Global.Image = new IPSxCore.Image(Picture(Path.Combine(_dir, i + ".tif")));
            stream.Global.Variables["BatesCounter"] = numbers[i];
            var plugin = PluginManager.GetPlugin(stack.Factory);
            var context = plugin.Begin(stack);
            context.Stream = stream;
            plugin.Run(context);
            Assert.Equal((0, 0), DraneTiaBatesTests.Changes(stream.Global.Image.PathOnDisk, pages[i]));
        }
    }

    // A project whose operations are the image-processing stack (an image stamp and a barcode stamp), the blank
    // flags and a zone's reading: the capture completes, its page stored with both stamps drawn where set.
    [Fact]
    public void CaptureDrawsTheStacksStampsOnThePages()
    {
        File.SetLastWriteTime(Picture(Path.Combine(_dir, "in", "a1.tif")), DateTime.Now.AddHours(-1));
        string folder = Directory.CreateDirectory(Path.Combine(Data, "Projects", "Stamped")).FullName;
        using (var logo = new Bitmap(10, 10))
        {
            using (var graphics = Graphics.FromImage(logo))
                graphics.Clear(Color.Red);
            logo.Save(Path.Combine(folder, "logo.png"));
        }
        PluginManager.Load(Path.Combine(Bin, "DraneTia.Operation.dll"));
        var operations = new SettingsCollection("Operations", null);
        var stack = ((DraneTia.OperationStackSettings)operations.AddPlugin("ImageProcessing", Guid.NewGuid())).Stack;
        var image = stack.Add("StampImage").Settings;
        image.SetOption("x", "40");
        image.SetOption("y", "25");
        image.SetOption("image", "logo.png");
        var barcode = DraneTiaOperationTests.BehindTheBarcodeLicence((DraneTia.StampBarcodeSettings)stack.Add("StampBarcode").Settings);
        barcode.Type = IPSxCore.Barcodes.Symbology.QR;
        barcode.Value.Expression = "\"IPSx\"";
        barcode.X = 100;
        barcode.Y = 10;
        operations.AddPlugin("ExtractBlank", Guid.NewGuid());
        operations.AddPlugin("ExtractData", Guid.NewGuid()).Zones.Add(new Zone("Total", ZoneTypes.Normal, new IpsRect(10, 10, 40, 90)));
        var text = new StringWriter();
        using (var xml = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            operations.Write(xml);
        string project = _repository.Register("Stamped", Path.Combine(_dir, "in"), null, new ActivityStatus[0], text.ToString())[0];
        string signals = Path.Combine(Data, "Signals", project);

        using (var console = Start(true, "-capture", "Capture", Data, project))
        {
            Until(() => File.Exists(Path.Combine(signals, "0.up")));
            StartSignal(signals);
            File.Delete(Path.Combine(signals, "0.up"));
            Assert.True(console.WaitForExit(60000));
        }

        string batch = Path.GetFileNameWithoutExtension(Directory.GetFiles(Path.Combine(Repository, project), "*.ipmx").Single());
        Assert.Equal("Capture.Completed", State(project, batch));
        string page = (string)Content(project, batch).Descendants("Node").Single(n => (string)n.Attribute("type") == "Image").Attribute("path");
        using (var code = (Bitmap)barcode.Bitmap.Clone())
        using (var stamped = new Bitmap(Path.Combine(Repository, project, batch, page)))
        {
            Assert.Equal(Color.Red.ToArgb(), stamped.GetPixel(45, 30).ToArgb());
            Assert.Equal(200, stamped.HorizontalResolution);
            Assert.All(Enumerable.Range(0, Math.Min(code.Height, 90)), y => Assert.Equal(code.GetPixel(20, y).ToArgb(), stamped.GetPixel(120, 10 + y).ToArgb()));
        }
    }
}

/// <summary>
/// The data folder the service's programs are given as their root directory, with the managed
/// projects the tests register: a folder input and image files written to the export folder. The
/// project service is one per process, bound to the first repository it opens, so the projects are
/// registered in a domain of its own.
/// </summary>
public sealed class IPSxConsoleRepository : IDisposable
{
    private readonly AppDomain _domain;

    public IPSxConsoleRepository()
    {
        Directory.CreateDirectory(Path.Combine(Data, "LocalProjects"));
        File.WriteAllText(Path.Combine(Data, "LocalProjects", "users.ipmx"), "<Users />");
        _domain = AppDomain.CreateDomain("repository", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
        _domain.SetData("data", Data);
    }

    public string Data { get; } = Path.Combine(Path.GetTempPath(), "ipsxconsole-data-" + Guid.NewGuid().ToString("N"));

    public void Dispose() => Directory.Delete(Data, true);

    /// <summary>
    /// Registers the project (with the operations' XML, its input's own options and its output types, when given; else
    /// image files), and with a page given, a batch of it checked in and set through the statuses: their ids. Several
    /// pages given (joined by '|') are duplex sheets, front and rear in turn. A design step given is run on the loaded
    /// project (the current one), which is then saved and loaded again; with fields given, the batch's document is of
    /// the project's default document type, with those values.
    /// </summary>
    public string[] Register(string name, string input, string page, ActivityStatus[] statuses, string operations = "", string inputOptions = "", string outputTypes = null,
        CrossAppDomainDelegate design = null, Dictionary<string, object> fields = null)
    {
        string file = Path.Combine(Data, "Projects", name, "project.ipsx");
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllText(file, "<Project version=\"8\" input=\"Folders\"><Name>" + name + "</Name>" + operations +
            "<InputType name=\"Folders\" plugin=\"InputFile\" default=\"true\"><Plugin factory=\"InputFile\" wildcard=\"*.tif\" interactive=\"False\" hierarchical=\"True\"" + inputOptions + "><Filepath>\"" + input + "\"</Filepath></Plugin></InputType>" +
            "<BatchDefinitions><BatchDefinition name=\"Batch\" /></BatchDefinitions><OutputTypes>" + (outputTypes ?? "<OutputType name=\"Export\">" +
            "<OutputFormat id=\"OutputImageFile\"><Plugin factory=\"OutputImageFile\" format=\"tif\" /></OutputFormat></OutputType>") + "</OutputTypes></Project>");
        _domain.SetData("file", file);
        _domain.SetData("page", page);
        _domain.SetData("statuses", statuses);
        _domain.SetData("design", design);
        _domain.SetData("fields", fields);
        _domain.DoCallBack(RegisterInDomain);
        return new[] { (string)_domain.GetData("project"), (string)_domain.GetData("batch") };
    }

    private static void RegisterInDomain()
    {
        var domain = AppDomain.CurrentDomain;
        // Mail destinations keep their server in their settings, as 007 and 022 run them.
        DraneTia.ConnectorMail.IsPegasusMode = true;
        SystemVariables.SetDataDir((string)domain.GetData("data"));
        ProjectManager.CurrentUser = User.AutomaticUser;
        PluginManager.LoadAll();
        var project = new Project((ProjectCollection)null, true) { FilePath = (string)domain.GetData("file") };
        project.Load(true);
        if (domain.GetData("design") is CrossAppDomainDelegate design)
        {
            design();
            project.Save(null, null, true);
            project = new Project((ProjectCollection)null, true) { FilePath = project.FilePath };
            project.Load(true);
        }
        var managed = ManagedProjectServiceFacade.ExportToService(project, null);
        domain.SetData("project", managed.Id.ToString());
        domain.SetData("batch", null);
        string page = (string)domain.GetData("page");
        if (page == null)
            return;
        ManagedProjectServiceFacade.OpenManagedProject(managed.Id, managed.Name);
        Node.Master.ClearChildren();
        var batchNode = Node.Master.Add(Folder.Create(Node.Master, ItemType.Batch, false));
        var document = new Document("D1");
        if (domain.GetData("fields") is Dictionary<string, object> fields)
        {
            document.SetKind(TypesContext.DefaultDocumentType);
            foreach (var field in fields)
                document[field.Key].Value = field.Value;
        }
        var documentNode = batchNode.Add(new Node(document));
        string[] sides = page.Split('|');
        for (int i = 0; i < sides.Length; i++)
            (i % 2 == 0 ? documentNode.Add(new Node(new Page("P" + (i / 2 + 1)))) : documentNode.Children.Last()).Add(new Node(new IPSxCore.Image(sides[i]))).IsFront = i % 2 == 0;
        var batch = ManagedProjectServiceFacade.CreateManagedBatchSync(batchNode.Name, batchNode.Id);
        var service = ManagedProjectServiceFacade.LocalService;
        service.BatchCheckIn(managed, batchNode).RunSynchronously();
        foreach (var status in (ActivityStatus[])domain.GetData("statuses"))
            service.UpdateManagedBatch(batch, status, User.AutomaticUserId, "", status == ActivityStatus.Ready);
        service.TryUnlockBatch(batch);
        domain.SetData("batch", batch.Id.ToString());
    }
}
