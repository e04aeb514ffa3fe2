using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO.Compression;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Linq;
using BitMiracle.LibTiff.Classic;
using CyvaTixApi;
using IPSxCore;
using IPSxDesigner.GenericWizard;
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

    /// <summary>
    /// A folder of links to the program's files (the tests' folder's, else those of the folder given) whose IPSxConsole.exe is
    /// the gates host, which runs the program IPSXCONSOLE names: the console a program there starts (-exec) starts behind the gates too.
    /// </summary>
    internal static string LinksBehindTheGates(string folder, string program = null)
    {
        Process.Start("cp", "-rs \"" + (program ?? Bin) + "\" \"" + folder + "\"").WaitForExit();
        File.Delete(Path.Combine(folder, "IPSxConsole.exe"));
        File.Copy(Host.Value, Path.Combine(folder, "IPSxConsole.exe"));
        return folder;
    }

    /// <summary>The gates host the test runs, when not the one beside the program (one in LinksBehindTheGates).</summary>
    private string _host;

    /// <summary>The test runs the gates host in links to the build's own folder of the program (007's), with what its plug-ins need beside it.</summary>
    internal void RunFromTheProgramsFolder() =>
        _host = Path.Combine(LinksBehindTheGates(Path.Combine(_dir, "bin"), Path.GetFullPath(Path.Combine(Bin, "../../../../007_IPSxConsole/bin/Debug"))), "IPSxConsole.exe");

    /// <summary>Starts the program (behind the gates when asked) with HOME in the test's folder.</summary>
    private Process Start(bool behindTheGates, params string[] args)
    {
        string exe = behindTheGates ? _host ?? Host.Value : Path.Combine(Bin, "IPSxConsole.exe");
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
        start.EnvironmentVariables["IPSXCONSOLE"] = Path.Combine(Bin, "IPSxConsole.exe");
        return Process.Start(start);
    }

    /// <summary>Runs the program to its end: exit code and output.</summary>
    private (int code, string output, string error) Run(bool behindTheGates, params string[] args)
    {
        using (var process = Start(behindTheGates, args))
        {
            var error = process.StandardError.ReadToEndAsync();
            var output = process.StandardOutput.ReadToEndAsync();
            if (!process.WaitForExit(120000))
            {
                process.Kill();
                Assert.Fail("IPSxConsole did not end");
            }
            return (process.ExitCode, output.Result, error.Result);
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

    /// <summary>
    /// A file of black-and-white page images of 200 dpi (as a scanner gives them; else dpi), 200 pixels wide and height high;
    /// in colour, dark blue on their left half and light yellow on their right (with a palette, dark blue all over); in
    /// grey, rows of growing grey; uncompressed unless a compression is given.
    /// </summary>
    internal static string Picture(string path, int height = 100, int pages = 1, bool colour = false, Compression compression = Compression.NONE, bool palette = false, double dpi = 200, bool grey = false)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        using (var tiff = Tiff.Open(path, "w"))
        {
            for (int page = 0; page < pages; page++)
            {
                tiff.SetField(TiffTag.IMAGEWIDTH, 200);
                tiff.SetField(TiffTag.IMAGELENGTH, height);
                tiff.SetField(TiffTag.BITSPERSAMPLE, colour || grey ? 8 : 1);
                tiff.SetField(TiffTag.SAMPLESPERPIXEL, colour && !palette ? 3 : 1);
                tiff.SetField(TiffTag.PHOTOMETRIC, palette ? Photometric.PALETTE : colour ? Photometric.RGB : grey ? Photometric.MINISBLACK : Photometric.MINISWHITE);
                if (palette)
                    tiff.SetField(TiffTag.COLORMAP, new short[256], new short[256], Enumerable.Repeat((short)-32768, 256).ToArray());
                tiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
                tiff.SetField(TiffTag.XRESOLUTION, dpi);
                tiff.SetField(TiffTag.YRESOLUTION, dpi);
                tiff.SetField(TiffTag.RESOLUTIONUNIT, ResUnit.INCH);
                tiff.SetField(TiffTag.COMPRESSION, compression);
                if (compression == Compression.JPEG)
                    tiff.SetField(TiffTag.ROWSPERSTRIP, 16);
                for (int row = 0; row < height; row++)
                    tiff.WriteScanline(palette ? new byte[200] : colour ? Enumerable.Range(0, 600).Select(i => (byte)(i < 300 ? (i % 3 == 2 ? 128 : 0) : (i % 3 == 2 ? 200 : 255))).ToArray()
                        : Enumerable.Repeat((byte)(grey ? row * 2 : row / 10 % 2 * 0xFF), grey ? 200 : 25).ToArray(), row);
                tiff.WriteDirectory();
            }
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

    /// <summary>The files of the batch's stored images, in the tree's order.</summary>
    private IEnumerable<string> Images(string project, string batch) =>
        Content(project, batch).Descendants("Node").Where(n => (string)n.Attribute("type") == "Image").Select(n => Path.Combine(Repository, project, batch, (string)n.Attribute("path")));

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

    // It runs from the build's own folder of the program (007's), with what its plug-ins need beside it.
    [Fact]
    public void ExportWritesTheImagesAndFlagsTheBatchExported()
    {
        var ids = Register("Exported", Picture(Path.Combine(_dir, "p1.tif")), ActivityStatus.Completed, ActivityStatus.Ready, ActivityStatus.Completed, ActivityStatus.Ready);
        Assert.Equal("Exportation.Ready", State(ids[0], ids[1]));
        RunFromTheProgramsFolder();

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

    // A copy-files destination left at its default path (as the new-project wizard, the output types pane and the F12 wizard
    // add it) copies into <user documents>\<project>\<batch>; it runs from the build's own folder of the program.
    [Fact]
    public void ExportCopiesIntoTheDefaultFolderOfACopyDestination()
    {
        var ids = _repository.Register("Defaulted", Path.Combine(_dir, "in"), Picture(Path.Combine(_dir, "p1.tif")), new[] { ActivityStatus.Completed, ActivityStatus.Ready, ActivityStatus.Completed, ActivityStatus.Ready },
            outputTypes: "<OutputType name=\"Export\"><OutputFormat id=\"OutputImageFile\"><Plugin factory=\"OutputImageFile\" format=\"tif\" /></OutputFormat>" +
            "<OutputDestination id=\"ConnectorCopyFile\"><Plugin factory=\"ConnectorCopyFile\" imageMode=\"False\" /></OutputDestination></OutputType>");
        RunFromTheProgramsFolder();

        Assert.Equal(0, Run(true, "-export", "Capture", Data, ids[0], ids[1]).code);

        var content = Content(ids[0], ids[1]);
        string file = (string)content.Descendants("Node").Single(n => (string)n.Attribute("type") == "Document").Attribute("id") + "_1.tif";
        Assert.Equal(File.ReadAllBytes(Path.Combine(_dir, "home", "Defaulted", "Export", file)), File.ReadAllBytes(Path.Combine(_dir, "home", "Defaulted", (string)content.Element("Node").Attribute("name"), file)));
    }

    // The image-file output writes each page at its depth, in the compression its type asks for its kind (G4 for black and
    // white, LZW or none for colour), at its resolution or at the project's OutputImageResolution; the multipage output too.
    [Theory]
    [InlineData("OutputImageFile", "Lzw", 0, "tif 24 LZW 300|tif 1 CCITT_T6 200")]
    [InlineData("OutputImageFile", "Lzw", 150, "tif 24 LZW 150|tif 1 CCITT_T6 150")]
    [InlineData("AdvancedOutputImageFile", "None", 0, "tif 24 NONE 300")]
    [InlineData("AdvancedOutputImageFile", "None", 150, "tif 24 NONE 150")]
    public void ExportWritesEachPageAsItsOutputAsks(string format, string colour, int resolution, string files)
    {
        string name = format + colour + resolution;
        var ids = _repository.Register(name, Path.Combine(_dir, "in"), Picture(Path.Combine(_dir, "c.tif"), colour: true, dpi: 300) + "|" + Picture(Path.Combine(_dir, "b.tif"), compression: Compression.CCITTFAX4),
            new[] { ActivityStatus.Completed, ActivityStatus.Ready, ActivityStatus.Completed, ActivityStatus.Ready }, "<Parameters><Parameter name=\"OutputImageResolution\" value=\"" + resolution + "\" /></Parameters>",
            outputTypes: "<OutputType name=\"Export\"><OutputFormat id=\"" + format + "\"><Plugin factory=\"" + format + "\" format=\"tif\" tiffColorCompression=\"" + colour + "\" tiffBlackAndWhiteCompression=\"CcittG4\" /></OutputFormat></OutputType>");

        Assert.Equal(0, Run(true, "-export", "Capture", Data, ids[0], ids[1]).code);

        Assert.Equal(files, string.Join("|", Directory.GetFiles(Path.Combine(_dir, "home", name, "Export")).OrderBy(f => f).Select(Kind)));
    }

    // A PDF output's JPEG quality factor (20: the engine's lowest JPEG quality, whose first step is 73) and title, read from
    // the indented project file and from the config.xml of the console's -exec, are the PDF's. That console starts behind
    // the gates: the export runs from a folder of links whose IPSxConsole.exe is the gates host.
    [Fact]
    public void ExportWritesThePdfAtItsOutputsQualityFactorAndTitle()
    {
        var ids = _repository.Register("Titled", Path.Combine(_dir, "in"), Picture(Path.Combine(_dir, "p1.tif")), new[] { ActivityStatus.Completed, ActivityStatus.Ready, ActivityStatus.Completed, ActivityStatus.Ready },
            outputTypes: "<OutputType name=\"Export\"><OutputFormat id=\"OutputPdf\"><Plugin factory=\"OutputPdf\">\n  <OutputImageSettings />\n  <OutputCommonSettings jpeg=\"20\" />\n  <OutputMetaDatasSettings title=\"&quot;T-&quot; + Document.Name\" />\n</Plugin></OutputFormat></OutputType>");
        _host = Path.Combine(LinksBehindTheGates(Path.Combine(_dir, "bin")), "IPSxConsole.exe");

        Assert.Equal(0, Run(true, "-export", "Capture", Data, ids[0], ids[1]).code);

        string pdf = Assert.Single(Directory.GetFiles(Path.Combine(_dir, "home", "Titled", "Export"), "*.pdf"));
        using (var document = PdfSharp.Pdf.IO.PdfReader.Open(pdf, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import))
            Assert.Equal("T-D1", document.Info.Title);
        byte[] bytes = File.ReadAllBytes(pdf);
        File.WriteAllBytes(pdf + ".jpg", bytes.Skip(Enumerable.Range(0, bytes.Length - 1).First(i => bytes[i] == 0xFF && bytes[i + 1] == 0xD8)).ToArray());
        Assert.Equal("jpg 73 200", Kind(pdf + ".jpg"));
    }

    /// <summary>The number of pages of a TIFF file.</summary>
    private static int Pages(string path)
    {
        using (var tiff = Tiff.Open(path, "r"))
            return tiff.NumberOfDirectories();
    }

    // Each output type writes into its own folder; the document's file is made anew, ended at the document's last
    // image and handed to the destination (a copy of the documents). The other output type's copy takes the files
    // its format wrote, one a page.
    [Fact]
    public void ExportWritesEachOutputTypesFilesApartAndHandsOnTheDocumentsFile()
    {
        string copies = Path.Combine(_dir, "copies");
        string Copy(string folder) => "<OutputDestination id=\"ConnectorCopyFile\"><Plugin factory=\"ConnectorCopyFile\" imageMode=\"False\"><Filepath>\"" + folder + "\"</Filepath></Plugin></OutputDestination>";
        var ids = _repository.Register("TwoOutputs", Path.Combine(_dir, "in"), Picture(Path.Combine(_dir, "p1.tif")), new[] { ActivityStatus.Completed, ActivityStatus.Ready, ActivityStatus.Completed, ActivityStatus.Ready },
            outputTypes: "<OutputType name=\"Pages\"><OutputFormat id=\"OutputImageFile\"><Plugin factory=\"OutputImageFile\" format=\"tif\" /></OutputFormat>" + Copy(copies + "Pages") + "</OutputType>" +
            "<OutputType name=\"Docs\"><OutputFormat id=\"AdvancedOutputImageFile\"><Plugin factory=\"AdvancedOutputImageFile\" format=\"tif\" /></OutputFormat>" + Copy(copies) + "</OutputType>");
        string document = (string)Content(ids[0], ids[1]).Descendants("Node").Single(n => (string)n.Attribute("type") == "Document").Attribute("id");
        string file = document + "_1.tif", docs = Path.Combine(_dir, "home", "TwoOutputs", "Docs");
        // A file of the same name left by an earlier export.
        Picture(Path.Combine(docs, file));

        Assert.Equal(0, Run(true, "-export", "Capture", Data, ids[0], ids[1]).code);

        Assert.Equal(1, Pages(Path.Combine(_dir, "home", "TwoOutputs", "Pages", file)));
        Assert.Equal(1, Pages(Path.Combine(docs, file)));
        Assert.Equal(new[] { file }, Directory.GetFiles(copies).Select(Path.GetFileName));
        Assert.Equal(new[] { file }, Directory.GetFiles(copies + "Pages").Select(Path.GetFileName));
    }

    /// <summary>The sheets of the batch's document from the third on make a second document, D2.</summary>
    private static void TwoDocumentsOfTwoSheets() => Node.Master.Children[0].Children[0].Children[2].Split().Name = "D2";

    // A per-page format's files go to its copy-files destination and its mail (in image mode the pages' images instead),
    // no stored page beside them: each copy into the folder its own document gives, named by its output type's naming.
    // The output type's zip archive per document holds them under its password; its checksum lies beside each file.
    [Theory]
    [InlineData(false, "")]
    [InlineData(true, "")]
    [InlineData(false, "<Archive format=\"Zip\" perBatch=\"false\" encrypted=\"true\" password=\"pw\" indexes=\"false\" />")]
    [InlineData(false, "<Checksum algorithm=\"Md5\" perBatch=\"false\" />")]
    public void ExportCopiesAndMailsEachPagesFileIntoItsDocumentsFolder(bool imageMode, string members)
    {
        string mails = Path.Combine(_dir, "mails"), copies = Path.Combine(_dir, "copies");
        var server = DraneTiaMailTests.StartSmtpServer(mails, out int port);
        string[] ids;
        try
        {
            ids = _repository.Register("PageFiles", Path.Combine(_dir, "in"), string.Join("|", Enumerable.Range(0, 8).Select(i => Picture(Path.Combine(_dir, "s" + i + ".tif"), 100 + i))),
                new[] { ActivityStatus.Completed, ActivityStatus.Ready, ActivityStatus.Completed, ActivityStatus.Ready }, batchDesign: TwoDocumentsOfTwoSheets,
                outputTypes: "<OutputType name=\"T\" format=\"tif\" filename=\"Document.Name + &quot; &quot; + Image.Index\"><OutputFormat id=\"OutputImageFile\"><Plugin factory=\"OutputImageFile\" format=\"tif\" /></OutputFormat>" +
                "<OutputDestination id=\"ConnectorCopyFile\"><Plugin factory=\"ConnectorCopyFile\" imageMode=\"" + imageMode + "\"><Filepath>\"" + copies + "/\" + Batch.Name + \"/\" + Document.Name</Filepath></Plugin></OutputDestination>" +
                Mail("t", port, imageMode) + members + "</OutputType>");

            Assert.Equal(0, Run(true, "-export", "Capture", Data, ids[0], ids[1]).code);
        }
        finally
        {
            server.Kill();
        }

        var content = Content(ids[0], ids[1]);
        string folder = Path.Combine(copies, (string)content.Element("Node").Attribute("name"));
        // Each page's file: its document's folder and the name the naming gives it, and the file it is a copy of.
        var files = content.Descendants("Node").Where(n => (string)n.Attribute("type") == "Document").SelectMany((document, d) => document.Descendants("Node").Where(n => (string)n.Attribute("type") == "Image")
            .Select((image, i) => (name: "D" + (d + 1) + "/D" + (d + 1) + " " + (i + 1) + ".tif", source: imageMode ? Path.Combine(Repository, ids[0], ids[1], (string)image.Attribute("path"))
                : Path.Combine(_dir, "home", "PageFiles", "T", (string)document.Attribute("id") + "_" + (i + 1) + ".tif")))).ToList();
        Assert.Equal(8, files.Count);
        var sent = Directory.GetFiles(mails, "*.eml").SelectMany(m => Attachments(File.ReadAllText(m))).ToDictionary(a => a.Key, a => a.Value);
        Assert.Equal(files.Select(f => Path.GetFileName(f.source)).OrderBy(f => f), sent.Keys.OrderBy(f => f));
        Assert.All(files, f => Assert.Equal(File.ReadAllBytes(f.source), sent[Path.GetFileName(f.source)]));
        var made = Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Select(f => f.Substring(folder.Length + 1)).OrderBy(f => f, StringComparer.Ordinal);
        if (members.Contains("Archive"))
        {
            Assert.Equal(new[] { "D1/D1.zip", "D2/D2.zip" }, made);
            foreach (var document in files.GroupBy(f => Path.GetDirectoryName(f.name)))
            {
                using (var zip = new ICSharpCode.SharpZipLib.Zip.ZipFile(Path.Combine(folder, document.Key, document.Key + ".zip")) { Password = "pw" })
                {
                    Assert.Equal(document.Select(f => Path.GetFileName(f.name)), zip.Cast<ICSharpCode.SharpZipLib.Zip.ZipEntry>().Select(e => e.Name));
                    Assert.All(document, f => Assert.True(zip.GetEntry(Path.GetFileName(f.name)).IsCrypted));
                    Assert.All(document, f => Assert.Equal(File.ReadAllBytes(f.source), new BinaryReader(zip.GetInputStream(zip.GetEntry(Path.GetFileName(f.name)))).ReadBytes(1 << 20)));
                }
            }
            return;
        }
        bool md5 = members.Contains("Md5");
        Assert.Equal(files.SelectMany(f => md5 ? new[] { f.name, f.name + ".md5" } : new[] { f.name }).OrderBy(f => f, StringComparer.Ordinal), made);
        Assert.All(files, f => Assert.Equal(File.ReadAllBytes(f.source), File.ReadAllBytes(Path.Combine(folder, f.name))));
        if (md5)
            Assert.All(files, f => Assert.Equal(string.Concat(System.Security.Cryptography.MD5.Create().ComputeHash(File.ReadAllBytes(f.source)).Select(b => b.ToString("x2"))) + " *" + Path.GetFileName(f.name) + "\n",
                File.ReadAllText(Path.Combine(folder, f.name + ".md5"))));
    }

    // Two output types, each writing the document's file and mailing the page (image mode, not the document's file), in
    // one export: each mail carries only its own output type's page, the first's the page its Bates operation stamped, the
    // second's the page as stored. The second's IRISXtract hot folder (035 takes the first file of a document of a type
    // named as a side) gets its own document's file.
    [Fact]
    public void EachOutputTypesMailCarriesOnlyItsOwnFiles()
    {
        string mails = Path.Combine(_dir, "mails"), hot = Directory.CreateDirectory(Path.Combine(_dir, "hot")).FullName, config = Path.Combine(_dir, "xtract.xml");
        File.WriteAllText(config, "<config target='DrareNo.IRISXtract.dll'><connection name='(Default)' server='" + hot + "'><ruleset name='(Default)'><rule/></ruleset></connection></config>");
        var server = DraneTiaMailTests.StartSmtpServer(mails, out int port);
        string[] ids;
        try
        {
            ids = _repository.Register("TwoMails", Path.Combine(_dir, "in"), Picture(Path.Combine(_dir, "p1.tif")), new[] { ActivityStatus.Completed, ActivityStatus.Ready, ActivityStatus.Completed, ActivityStatus.Ready },
                outputTypes: MailType("first", port, Bates(0).operations) + MailType("second", port, "<OutputDestination id=\"ConnectorDrareNo\"><Plugin factory=\"ConnectorDrareNo\" target=\"DrareNo.IRISXtract.dll\"><ConfigFile>" +
                config + "</ConfigFile>\n</Plugin></OutputDestination>"), design: FrontBitonalType, fields: new Dictionary<string, object>());

            Assert.Equal(0, Run(true, "-export", "Capture", Data, ids[0], ids[1]).code);
        }
        finally
        {
            server.Kill();
        }

        var sent = Sent(mails);
        Assert.Equal(new[] { "first@example.com", "second@example.com" }, sent.Keys.OrderBy(t => t));
        string stored = Path.Combine(Repository, ids[0], ids[1], (string)Content(ids[0], ids[1]).Descendants("Node").Single(n => (string)n.Attribute("type") == "Image").Attribute("path"));
        foreach (string type in new[] { "first", "second" })
            Assert.Equal(new[] { Path.GetFileName(stored) }, sent[type + "@example.com"].Keys);
        Assert.Equal(File.ReadAllBytes(Directory.GetFiles(Path.Combine(_dir, "home", "TwoMails", "second"))[0]),
            File.ReadAllBytes(Assert.Single(Directory.GetFiles(Path.Combine(hot, "data"), "*.tif", SearchOption.AllDirectories))));
        File.WriteAllBytes(Path.Combine(_dir, "stamped.tif"), sent["first@example.com"][Path.GetFileName(stored)]);
        Assert.True(DraneTiaBatesTests.Changes(stored, Path.Combine(_dir, "stamped.tif")).bottom > 0);
        Assert.Equal(File.ReadAllBytes(stored), sent["second@example.com"][Path.GetFileName(stored)]);
    }

    /// <summary>An output type writing the document's file and mailing the pages (image mode) to name@example.com through the SMTP server on the port; then the steps.</summary>
    private static string MailType(string name, int port, string steps) => "<OutputType name=\"" + name + "\"><OutputFormat id=\"AdvancedOutputImageFile\"><Plugin factory=\"AdvancedOutputImageFile\" format=\"tif\" /></OutputFormat>" +
        Mail(name, port, true) + steps + "</OutputType>";

    /// <summary>A mail destination to name@example.com through the SMTP server on the port, whose send times out after 10 s.</summary>
    private static string Mail(string name, int port, bool imageMode) => "<OutputDestination id=\"ConnectorMail\"><Plugin factory=\"ConnectorMail\" protocol=\"smtp\" imageMode=\"" + imageMode +
        "\"><EmailServiceProvider name=\"SMTP\" host=\"127.0.0.1\" port=\"" + port + "\" username=\"scan@example.com\" password=\"secret\" timeout=\"10000\" /><To>\"" + name + "@example.com\"</To>\n</Plugin></OutputDestination>";

    // An export whose mail server is down (it takes the connection and never answers) fails once its provider's timeout
    // (10 s, stored with the project) has passed, not SmtpClient's 100 s; the copy its Bates operation drew on is deleted all the same.
    [Fact]
    public void AnExportWhoseMailServerIsDownLeavesNoCopy()
    {
        var silent = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        silent.Start();
        int port = ((System.Net.IPEndPoint)silent.LocalEndpoint).Port;
        var ids = _repository.Register("MailDown", Path.Combine(_dir, "in"), Picture(Path.Combine(_dir, "p1.tif")), new[] { ActivityStatus.Completed, ActivityStatus.Ready, ActivityStatus.Completed, ActivityStatus.Ready },
            outputTypes: MailType("down", port, Bates(0).operations));
        string stored = Path.Combine(Repository, ids[0], ids[1], (string)Content(ids[0], ids[1]).Descendants("Node").Single(n => (string)n.Attribute("type") == "Image").Attribute("path"));

        var watch = Stopwatch.StartNew();
        Assert.Equal(1, Run(true, "-export", "Capture", Data, ids[0], ids[1]).code);
        Assert.True(watch.Elapsed.TotalSeconds < 60, watch.Elapsed.ToString());
        silent.Stop();

        Assert.Equal(stored, Assert.Single(Directory.GetFiles(Data, Path.GetFileName(stored), SearchOption.AllDirectories)));
    }

    /// <summary>The default document type, named as IRISXtract names a front bitonal page.</summary>
    private static void FrontBitonalType() => new DocumentDefinition { IsDefault = true, DisplayName = "FrontBitonal" }.Parent = Project.Current.Documents;

    /// <summary>The mails the server stored, by recipient (one mail each): their attachments.</summary>
    private static Dictionary<string, Dictionary<string, byte[]>> Sent(string mails) =>
        Directory.GetFiles(mails, "*.eml").Select(File.ReadAllText).ToDictionary(m => m.Split('\n').First(l => l.StartsWith("To: ")).Trim().Substring(4), Attachments);

    /// <summary>The attachments of a mail as the SMTP stand-in keeps it: each file's name and content.</summary>
    private static Dictionary<string, byte[]> Attachments(string mail)
    {
        var parts = mail.Split(new[] { "\r\n\r\n" }, StringSplitOptions.None);
        return Enumerable.Range(0, parts.Length - 1).Where(i => parts[i].Contains("attachment; filename="))
            .ToDictionary(i => parts[i].Substring(parts[i].IndexOf("filename=") + 9).Trim(), i => Convert.FromBase64String(parts[i + 1]));
    }

    /// <summary>The height of each page of a TIFF file.</summary>
    private static int[] Heights(string path)
    {
        using (var tiff = Tiff.Open(path, "r"))
            return Enumerable.Range(0, tiff.NumberOfDirectories()).Select(i => tiff.SetDirectory((short)i) ? tiff.GetField(TiffTag.IMAGELENGTH)[0].ToInt() : 0).ToArray();
    }

    // A duplex document of two sheets (its sides told apart by their heights: black-and-white and colour, then colour and grey):
    // each side is written once, to a file of its own and into the document's file, in order. The output types the
    // designer adds (DesignedOutputTypes), saved with the project, come back with it and take only the sides at which
    // their condition holds, also with the project's ExportAll: the colour ones, each to a file of its own, and the
    // fronts, into the document's file and its copy. A colour type's mail goes out for that document only, not for a
    // second one of two black-and-white sheets; its mail per batch once with both colour sides, none for a batch without
    // one. A type of the page type Annex (Page.Type) takes the sides of the page stored as Annex.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ExportWritesEachSideOfADuplexBatchOnce(bool exportAll)
    {
        string name = exportAll ? "DuplexAll" : "Duplex", mails = Path.Combine(_dir, "mails");
        var server = DraneTiaMailTests.StartSmtpServer(mails, out int port);
        string sides = string.Join("|", Enumerable.Range(0, 8).Select(i => Picture(Path.Combine(_dir, "s" + i + ".tif"), 100 + i, colour: i == 1 || i == 2, grey: i == 3)));
        var statuses = new[] { ActivityStatus.Completed, ActivityStatus.Ready, ActivityStatus.Completed, ActivityStatus.Ready };
        string[] ids;
        try
        {
            string mailed = "<OutputType name=\"Mailed\" condition=\"Image.IsColor\"><OutputFormat id=\"OutputImageFile\"><Plugin factory=\"OutputImageFile\" format=\"tif\" /></OutputFormat>" +
                Mail("colour", port, false) + Mail("batch", port, false).Replace(" imageMode", " split=\"False\" imageMode") + "</OutputType>";
            ids = _repository.Register(name, Path.Combine(_dir, "in"), sides, statuses, "<Parameters><Parameter name=\"ExportAll\" value=\"" + (exportAll ? "Yes" : "No") + "\" /></Parameters>",
                outputTypes: "<OutputType name=\"Pages\"><OutputFormat id=\"OutputImageFile\"><Plugin factory=\"OutputImageFile\" format=\"tif\" /></OutputFormat></OutputType>" +
                "<OutputType name=\"Docs\"><OutputFormat id=\"AdvancedOutputImageFile\"><Plugin factory=\"AdvancedOutputImageFile\" format=\"tif\" /></OutputFormat></OutputType>" +
                "<OutputType name=\"Annex\" condition=\"Page.Type == &quot;Annex&quot;\"><OutputFormat id=\"OutputImageFile\"><Plugin factory=\"OutputImageFile\" format=\"tif\" /></OutputFormat></OutputType>" + mailed,
                design: DesignedOutputTypes, batchDesign: () => { DesignedOutputTypesCameBack(); TwoDocumentsOfTwoSheets(); });
            Assert.Equal(0, Run(true, "-export", "Capture", Data, ids[0], ids[1]).code);
            var bitonal = _repository.Register(name + "Bitonal", Path.Combine(_dir, "in"), Picture(Path.Combine(_dir, "b.tif")), statuses, outputTypes: mailed);
            Assert.Equal(0, Run(true, "-export", "Capture", Data, bitonal[0], bitonal[1]).code);
        }
        finally
        {
            server.Kill();
        }
        string document = (string)Content(ids[0], ids[1]).Descendants("Node").First(n => (string)n.Attribute("type") == "Document").Attribute("id");
        var sent = Sent(mails);
        Assert.Equal(new[] { "batch@example.com", "colour@example.com" }, sent.Keys.OrderBy(t => t));
        Assert.All(sent.Values, attachments => Assert.Equal(new[] { document + "_2.tif", document + "_3.tif" }, attachments.Keys.OrderBy(k => k)));

        string home = Path.Combine(_dir, "home", name);
        Assert.Equal(new[] { 100, 101, 102, 103 }, Enumerable.Range(1, 4).Select(i => Heights(Path.Combine(home, "Pages", document + "_" + i + ".tif")).Single()));
        Assert.Equal(new[] { 100, 101, 102, 103 }, Heights(Assert.Single(Directory.GetFiles(Path.Combine(home, "Docs"), document + "*.tif"))));
        Assert.Equal(new[] { 101, 102 }, Directory.GetFiles(Path.Combine(home, "Colour")).OrderBy(f => f).Select(f => Heights(f).Single()));
        Assert.Equal(new[] { 102, 103 }, Directory.GetFiles(Path.Combine(home, "Annex")).OrderBy(f => f).Select(f => Heights(f).Single()));
        Assert.Equal(new[] { 100, 102 }, Heights(Assert.Single(Directory.GetFiles(Path.Combine(home, "Fronts"), document + "*.tif"))));
        // Its copy in image mode: the document's zip (the output type's archive) holding the fronts' images, not the rear last.
        using (var zip = new ICSharpCode.SharpZipLib.Zip.ZipFile(Assert.Single(Directory.GetFiles(Path.Combine(Data, "Projects", name, "copies"), "D1.zip"))) { Password = "pw" })
            Assert.Equal(new[] { 100, 102 }, zip.Cast<ICSharpCode.SharpZipLib.Zip.ZipEntry>().Select(entry =>
            {
                using (var file = File.Create(Path.Combine(_dir, entry.Name)))
                    zip.GetInputStream(entry).CopyTo(file);
                return Heights(Path.Combine(_dir, entry.Name)).Single();
            }));
    }

    // A batch captured without documents (its input not hierarchical, no document type) holds its three pages straight
    // under it; its export, from the build's own folder of the program, writes them in order through a multipage type (whose
    // mail carries the three pages) and a per-page type; the batch being the document's, that type's copies, named by the
    // batch's name (Batch.Name), go with the batch's checksum list into its folder in the copy destination's default folder.
    [Fact]
    public void ExportWritesTheBatchOfPagesWithoutDocuments()
    {
        string mails = Path.Combine(_dir, "mails");
        var server = DraneTiaMailTests.StartSmtpServer(mails, out int port);
        foreach (int height in new[] { 100, 101, 102 })
            File.SetLastWriteTime(Picture(Path.Combine(_dir, "in", height + ".tif"), height), DateTime.Now.AddHours(-1));
        try
        {
            string project = _repository.Register("Flat", Path.Combine(_dir, "in"), null, new ActivityStatus[0], inputOptions: " sorting=\"SortedByName\"", outputTypes: MailType("flat", port, "") +
                "<OutputType name=\"Pages\" filename=\"Batch.Name + &quot; &quot; + Image.Index\"><OutputFormat id=\"OutputImageFile\"><Plugin factory=\"OutputImageFile\" format=\"tif\" /></OutputFormat>" +
                "<Checksum algorithm=\"Md5\" perBatch=\"true\" /><OutputDestination id=\"ConnectorCopyFile\"><Plugin factory=\"ConnectorCopyFile\" imageMode=\"False\" /></OutputDestination></OutputType>", design: NotHierarchical)[0];
            string batch = CaptureSession(project).Single();
            Assert.Equal(new[] { "Page", "Page", "Page" }, Content(project, batch).Element("Node").Elements("Node").Select(n => (string)n.Attribute("type")));
            _repository.Advance(project, batch, ActivityStatus.Ready, ActivityStatus.Completed, ActivityStatus.Ready);
            RunFromTheProgramsFolder();

            Assert.Equal(0, Run(true, "-export", "Capture", Data, project, batch).code);
        }
        finally
        {
            server.Kill();
        }

        string home = Path.Combine(_dir, "home", "Flat");
        Assert.Equal(new[] { 100, 101, 102 }, Heights(Assert.Single(Directory.GetFiles(Path.Combine(home, "flat")))));
        Assert.Equal(new[] { 100, 101, 102 }, Directory.GetFiles(Path.Combine(home, "Pages")).OrderBy(f => f).Select(f => Heights(f).Single()));
        Assert.Equal(3, Attachments(File.ReadAllText(Assert.Single(Directory.GetFiles(mails, "*.eml")))).Count);
        string copies = Path.Combine(home, "Batch 1");
        Assert.Equal(new[] { "Batch 1 1.tif", "Batch 1 2.tif", "Batch 1 3.tif", "Batch 1.md5" }, Directory.GetFiles(copies).Select(Path.GetFileName).OrderBy(f => f, StringComparer.Ordinal));
        Assert.Equal(new[] { 100, 101, 102 }, Enumerable.Range(1, 3).Select(i => Heights(Path.Combine(copies, "Batch 1 " + i + ".tif")).Single()));
        Assert.Equal(Enumerable.Range(1, 3).Select(i => " *Batch 1 " + i + ".tif"), File.ReadAllLines(Path.Combine(copies, "Batch 1.md5")).Select(l => l.Substring(32)));
    }

    private const string Naming = "Document.Name + \" \" + Image.Index";

    /// <summary>
    /// Two output types as the designer makes them, of the formats and destinations the plug-ins offer: "Colour" (tif) of
    /// the colour sides, "Fronts" (tif-multipage, its images copied into the project's folder, copies) of the fronts; each named, in a
    /// zip archive and with an MD5 checksum.
    /// </summary>
    private static void DesignedOutputTypes()
    {
        var project = Project.Current;
        foreach (var (name, format, condition) in new[] { ("Colour", "tif", "Image.IsColor"), ("Fronts", "tif-multipage", "Image.Front") })
        {
            var type = new OutputType(project.OutputTypes) { DisplayName = name, Format = project.OutputFormats.Single(f => f.Id == format), Condition = new IPSxCore.Expression.BooleanExpression(condition),
                Filename = new IPSxCore.Expression.StringExpression(Naming) };
            type.Archive.ArchiveFormat = new OutputArchiveFormat(eArchiveType.Zip);
            type.Archive.Encrypted = true;
            type.Archive.Password = "pw";
            type.Checksum.HashAlgorithm = new OutputHashAlgorithm(eHashAlgorithmType.Md5);
        }
        var copy = OutputDestination.AllDestinations.Single(d => d.Id == "folder");
        ((DraneTia.ConnectorCopyFileSettings)copy.Settings).Filepath = new IPSxCore.Expression.StringExpression("\"" + Path.Combine(Path.GetDirectoryName(project.FilePath), "copies") + "\"");
        ((DraneTia.ConnectorCopyFileSettings)copy.Settings).ImageMode = true;
        project.OutputTypes.Last().Destinations.Add(copy);
    }

    /// <summary>Fails the registration (an exception the domains pass on) unless the output types DesignedOutputTypes made come back; the second sheet's page is stored as Annex.</summary>
    private static void DesignedOutputTypesCameBack()
    {
        ((Page)Node.Master.EnumerateChildren.Single(n => n.Name == "P2").Item).SetKind("Annex");
        string cameBack = string.Join("; ", Project.Current.OutputTypes.Skip(4).Select(t => string.Join(" ", t.Format?.Id, t.Condition?.Expression, t.Filename?.Expression,
            t.Archive.ArchiveFormat.Format, t.Archive.PerBatch, t.Archive.Encrypted, t.Archive.Password, t.Checksum.HashAlgorithm.HashAlgorithmType)));
        if (cameBack != "tif Image.IsColor " + Naming + " Zip False True pw Md5; tif-multipage Image.Front " + Naming + " Zip False True pw Md5")
            throw new InvalidOperationException(cameBack);
    }

    /// <summary>
    /// The Bates numbering of DraneTiaBatesTests.Bates (its counter reset as given; its step's condition and text as given):
    /// its stack and the project's Operations element holding it.
    /// </summary>
    private static (DraneTia.BatesStampingStackSettings stack, string operations) Bates(int reset, string condition = "", string text = null)
    {
        Assert.True(PluginManager.Load("DraneTia.Operation.dll"));
        var (counter, stack) = DraneTiaBatesTests.Bates(0, reset);
        var step = stack.EnabledSteps.Single();
        step.Condition.Expression = condition;
        step.Expression.Expression = text ?? step.Expression.Expression;
        var operations = new StringWriter();
        using (var xml = XmlWriter.Create(operations, new XmlWriterSettings { ConformanceLevel = ConformanceLevel.Fragment }))
            new SettingsCollection("Operations", null) { counter, stack }.Write(xml);
        return (stack, operations.ToString());
    }

    // A Bates stack as an output type's operation stamps the pages of a duplex sheet that type's output writes, its
    // IRISXtract hot folder (035, which needs no licence) takes as front and rear and its copy of the images (image mode: only
    // them) holds, black-and-white G4 pages as the stored ones are; the stored pages, and another output type's, stay as they
    // were. A document without pages writes nothing. The copies the operation drew on are gone after the export.
    [Fact]
    public void ExportStampsTheOutputsPagesNotTheStoredOnes()
    {
        string operations = Bates(0).operations, hot = Directory.CreateDirectory(Path.Combine(_dir, "hot")).FullName, config = Path.Combine(_dir, "xtract.xml"), copies = Path.Combine(_dir, "copies");
        File.WriteAllText(config, "<config target='DrareNo.IRISXtract.dll'><connection name='(Default)' server='" + hot + "'><ruleset name='(Default)'><rule/></ruleset></connection></config>");
        string Copy(string type) => "<OutputDestination id=\"ConnectorCopyFile\"><Plugin factory=\"ConnectorCopyFile\" imageMode=\"True\"><Filepath>\"" + Path.Combine(copies, type) + "\"</Filepath></Plugin></OutputDestination>";
        string sides = Picture(Path.Combine(_dir, "p1.tif"), compression: Compression.CCITTFAX4) + "|" + Picture(Path.Combine(_dir, "p2.tif"), 101, compression: Compression.CCITTFAX4);
        var ids = _repository.Register("BatesExport", Path.Combine(_dir, "in"), sides, new[] { ActivityStatus.Completed, ActivityStatus.Ready, ActivityStatus.Completed, ActivityStatus.Ready },
            outputTypes: "<OutputType name=\"Plain\"><OutputFormat id=\"OutputImageFile\"><Plugin factory=\"OutputImageFile\" format=\"tif\" /></OutputFormat>" + Copy("Plain") + "</OutputType>" +
            "<OutputType name=\"Export\"><OutputFormat id=\"OutputImageFile\"><Plugin factory=\"OutputImageFile\" format=\"tif\" /></OutputFormat>" + operations +
            "<OutputDestination id=\"ConnectorDrareNo\"><Plugin factory=\"ConnectorDrareNo\" target=\"DrareNo.IRISXtract.dll\" imageMode=\"True\"><ConfigFile>" + config + "</ConfigFile>\n</Plugin></OutputDestination>" +
            Copy("Export") + "</OutputType>", emptyDocument: true);
        var content = Content(ids[0], ids[1]);
        string document = (string)content.Descendants("Node").First(n => (string)n.Attribute("type") == "Document").Attribute("id");
        string[] stored = Images(ids[0], ids[1]).ToArray();
        var before = stored.Select(File.ReadAllBytes).ToList();

        Assert.Equal(0, Run(true, "-export", "Capture", Data, ids[0], ids[1]).code);

        Assert.Equal(before, stored.Select(File.ReadAllBytes));
        string[] written = { document + "_1.tif", document + "_2.tif" }, names = stored.Select(Path.GetFileName).ToArray();
        foreach (string type in new[] { "Plain", "Export" })
        {
            Assert.Equal(written, Directory.GetFiles(Path.Combine(_dir, "home", "BatesExport", type)).Select(Path.GetFileName).OrderBy(f => f));
            Assert.Equal(names.OrderBy(f => f), Directory.GetFiles(Path.Combine(copies, type)).Select(Path.GetFileName).OrderBy(f => f));
        }
        for (int i = 0; i < 2; i++)
        {
            Assert.True(DraneTiaBatesTests.Changes(stored[i], Path.Combine(_dir, "home", "BatesExport", "Export", written[i])).bottom > 0);
            Assert.True(DraneTiaBatesTests.Changes(stored[i], Path.Combine(copies, "Export", names[i])).bottom > 0);
            Assert.Equal("tif 1 CCITT_T6 200", Kind(Path.Combine(copies, "Export", names[i])));
            // Another output type, without the operation, writes the page as stored.
            Assert.Equal((0, 0), DraneTiaBatesTests.Changes(stored[i], Path.Combine(_dir, "home", "BatesExport", "Plain", written[i])));
            Assert.Equal(before[i], File.ReadAllBytes(Path.Combine(copies, "Plain", names[i])));
        }
        var pages = Directory.GetFiles(Path.Combine(hot, "data"), "P*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal).ToArray();
        Assert.Equal(new[] { "P00000001FX.tif", "P00000001RX.tif" }, pages.Select(Path.GetFileName));
        Assert.All(pages.Zip(stored, (page, side) => DraneTiaBatesTests.Changes(side, page, 0.5f)), changes => Assert.True(changes.top == 0 && changes.bottom > 0));
        // The program's temporary folder is its root directory.
        Assert.Equal(stored[0], Assert.Single(Directory.GetFiles(Data, names[0], SearchOption.AllDirectories)));
    }

    /// <summary>An output type writing each image to a file of its own, with the Bates operations given (where the condition given holds).</summary>
    private static string StampedType(string name, string operations, string condition = "") =>
        "<OutputType name=\"" + name + "\" condition=\"" + condition + "\"><OutputFormat id=\"OutputImageFile\"><Plugin factory=\"OutputImageFile\" format=\"tif\" /></OutputFormat>" + operations + "</OutputType>";

    /// <summary>The sheets of the batch's document from the fourth on make a second document, D2.</summary>
    private static void TwoDocuments() => Node.Master.Children[0].Children[0].Children[3].Split().Name = "D2";

    /// <summary>The designer's wizard host without its view (WPF does not run here), with its lists of pages and summary.</summary>
    internal static IPSxDesigner.WizardControl ViewlessWizard()
    {
        var wizard = (IPSxDesigner.WizardControl)FormatterServices.GetUninitializedObject(typeof(IPSxDesigner.WizardControl));
        typeof(IPSxDesigner.WizardControl).GetField("<Pages>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(wizard, new System.Collections.ObjectModel.ObservableCollection<IPSxDesigner.WizardPage>());
        typeof(IPSxDesigner.WizardControl).GetField("<Summary>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(wizard, new List<IPSxDesigner.WizardControlSummaryItem>());
        return wizard;
    }

    /// <summary>The Bates text the wizard's numbering page makes of its choice and start, its work run without its view (WPF does not run here).</summary>
    private static string WizardText(string pages, string start)
    {
        var wizard = ViewlessWizard();
        wizard.ExpressionBase = new IPSxCore.Expression.StringExpression();
        var page = (AddBatesStampingExpressionControl)FormatterServices.GetUninitializedObject(typeof(AddBatesStampingExpressionControl));
        void Set(string name, object value) => typeof(AddBatesStampingExpressionControl).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(page, value);
        Set("_wizardControl", wizard);
        Set("cmbPages", new System.Windows.Controls.ComboBox { SelectedItem = pages });
        Set("txtPagesStartAt", new System.Windows.Controls.TextBox { Text = start });
        foreach (string box in new[] { "cbxDate", "cbxTime", "cbxUser" })
            Set(box, new System.Windows.Controls.CheckBox());
        Project.Current = new Project();
        page.Validate();
        Project.Current = null;
        return wizard.ExpressionBase.Expression;
    }

    // The output-type wizard (F12, then an output type) as the window runs it, its pages made by its flow and run without their
    // view: the format list untouched (the first format, multipage TIFF), "front only" for the document type Invoice, on the
    // destination page Next enabled with the mail chosen (its page comes once), then the folder destination; finished, the type shown in its pane
    // and a naming typed there. Saved with the project and read back, the type copies into the folder the fronts of the
    // Invoice document only, into one file of that name.
    [Fact]
    public void TheOutputTypeWizardsTypeCopiesTheFrontsOfItsDocumentType()
    {
        string sides = string.Join("|", Enumerable.Range(0, 8).Select(i => Picture(Path.Combine(_dir, "s" + i + ".tif"), 100 + i)));
        var ids = _repository.Register("OutputWizard", Path.Combine(_dir, "in"), sides, new[] { ActivityStatus.Completed, ActivityStatus.Ready, ActivityStatus.Completed, ActivityStatus.Ready },
            outputTypes: "", design: OutputTypeWizard, batchDesign: LetterThenInvoice);

        Assert.Equal(0, Run(true, "-export", "Capture", Data, ids[0], ids[1]).code);

        string copy = Assert.Single(Directory.GetFiles(Path.Combine(Data, "Projects", "OutputWizard", "copies")));
        Assert.Equal("Fronts D2.tif", Path.GetFileName(copy));
        Assert.Equal(new[] { 104, 106 }, Heights(copy));
    }

    /// <summary>The document types Letter and Invoice, then the output-type wizard's pages left forward as the wizard leaves them (Validate, Next, Save), then finished.</summary>
    private static void OutputTypeWizard()
    {
        var project = Project.Current;
        foreach (string type in new[] { "Letter", "Invoice" })
            new DocumentDefinition { DisplayName = type }.Parent = project.Documents;
        var wizard = ViewlessWizard();
        wizard.Project = project;
        IPSxDesigner.WizardFlows.Initialize(wizard, IPSxDesigner.WizardFlow.choice, null);
        void Leave(string list, Func<object, object> item, params string[] ticked)
        {
            var page = wizard.Pages[wizard.Step].Control;
            object Field(string name) => page.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
            if (list != null)
                ((System.Windows.Controls.Primitives.Selector)Field(list)).SelectedItem = item(page);
            foreach (string box in ticked)
                ((System.Windows.Controls.Primitives.ToggleButton)Field(box)).IsChecked = true;
            page.Validate();
            page.Next();
            page.Save(null, out _);
            typeof(IPSxDesigner.WizardControl).GetField("_step", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(wizard, wizard.Step + 1);
        }
        Leave("lstChoices", page => ((IPSxDesigner.ChoiceControl)page).Choices.Single(c => c.Name == "addOutputType"));
        Leave(null, null);
        Leave(null, null, "Color", "Grayscale", "BlackAndWhite", "Front", "DocumentType");
        Leave("lstDocuments", page => project.Documents.Single(d => d.DisplayName == "Invoice"));
        // The mail chosen, Next (its button) goes on to the mail's page, which its factory gives for every page name: it comes once
        // (here made without its view, which needs WPF).
        var destination = (IPSxDesigner.AddOutputTypeDestinationControl)wizard.Pages[wizard.Step].Control;
        var mail = destination.Destinations.Single(d => d.Id == "ConnectorMail");
        mail.Settings = new Settings(new MailPageFactory());
        ((System.Windows.Controls.Primitives.Selector)typeof(IPSxDesigner.AddOutputTypeDestinationControl).GetField("lstDestinations", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(destination))
            .SelectedItem = mail;
        if (!(bool)typeof(IPSxDesigner.WizardControl).GetMethod("CanNext", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(wizard, null))
            throw new InvalidOperationException("Next disabled on the destination page");
        destination.Next();
        string mailPages = string.Join(",", wizard.Pages.Skip(wizard.Step + 1).Select(page => page.Name));
        if (mailPages != "ConnectToMailservices")
            throw new InvalidOperationException("The pages after the destination page: " + mailPages);
        Leave("lstDestinations", page => ((IPSxDesigner.AddOutputTypeDestinationControl)page).Destinations.Single(d => d.Id == "folder"));
        RuntimeHelpers.RunModuleConstructor(typeof(IPSxDesigner.WizardFlows).Module.ModuleHandle);
        IPSxDesigner.WizardControl.Closing(wizard, true);
        IPSxDesignerTests.Pane(wizard.OutputType);
        IPSxDesignerTests.Run(IPSxDesignerTests.Box(wizard.OutputType.Filename), "updateExpression", "\"Fronts \" + Document.Name");
        // Its folder, as the destination's editor sets it.
        ((DraneTia.ConnectorCopyFileSettings)wizard.OutputDestination.Settings).Filepath = new IPSxCore.Expression.StringExpression("\"" + Path.Combine(Path.GetDirectoryName(project.FilePath), "copies") + "\"");
    }

    /// <summary>The mail's factory as the wizard asks it: its page, made without its view, for every name.</summary>
    private class MailPageFactory : PluginFactory
    {
        public override Plugin CreateInstance(IService service) => null;
        public override Settings CreateSettings() => new Settings(this);
        public override System.Windows.Controls.Control CreateUserInterface(Settings settings, object parameter = null) =>
            (System.Windows.Controls.Control)FormatterServices.GetUninitializedObject(typeof(DraneTia.EmailOutputControl));
    }

    /// <summary>
    /// Fails the registration unless the wizard's output type came back (format, naming, condition, destination); the batch's
    /// first two sheets are a Letter, the others an Invoice.
    /// </summary>
    private static void LetterThenInvoice()
    {
        var type = Project.Current.OutputTypes.Single();
        string cameBack = string.Join(" ", type.Format?.Id, type.Filename?.Expression, type.Condition?.Expression, string.Join(",", type.Destinations.Select(d => d.Id)));
        if (cameBack != "tif-multipage \"Fronts \" + Document.Name Image.Front && Document.Type == \"Invoice\" folder")
            throw new InvalidOperationException(cameBack);
        TwoDocumentsOfTwoSheets();
        ((Document)Node.Master.Children[0].Children[0].Item).SetKind("Letter");
        ((Document)Node.Master.Children[0].Children[1].Item).SetKind("Invoice");
    }

    // Two documents of three duplex sheets, each output type with a Bates step as the wizard sets it: "only first"
    // (Page.DIndex == 1) stamps each document's first sheet, "only last" its last, "front only" (Image.Front) the fronts,
    // and the numbering "Page 1 / N" prints on each sheet its place and its document's count, from 5 with the wizard's
    // "start at" 5 (Page 5 / 3). A numbering that starts again with each document (reset 5), in an output type that skips
    // D2's first sheet, starts again at D2's second.
    [Fact]
    public void ExportStampsThePagesTheBatesStepsPlaceAndSideSay()
    {
        string picture = Picture(Path.Combine(_dir, "p.tif"));
        var number = Bates(0, "", "\"Page \" + Page.DIndex + \" / \" + Page.DCount");
        string start = Bates(0, "", WizardText("Page 1 / N", "5")).operations;
        var perDocument = Bates(5);
        var ids = _repository.Register("Places", Path.Combine(_dir, "in"), string.Join("|", Enumerable.Range(0, 12).Select(i => Picture(Path.Combine(_dir, "s" + i + ".tif")))),
            new[] { ActivityStatus.Completed, ActivityStatus.Ready, ActivityStatus.Completed, ActivityStatus.Ready }, outputTypes: StampedType("First", Bates(0, "Page.DIndex == 1").operations) +
            StampedType("Last", Bates(0, "Page.DIndex == Page.DCount").operations) + StampedType("Front", Bates(0, "Image.Front").operations) + StampedType("Number", number.operations) + StampedType("Start", start) +
            StampedType("Doc", perDocument.operations, "Document.Name != &quot;D2&quot; || Page.DIndex > 1"),
            batchDesign: TwoDocuments);
        var documents = Content(ids[0], ids[1]).Descendants("Node").Where(n => (string)n.Attribute("type") == "Document").Select(n => (string)n.Attribute("id")).ToList();

        Assert.Equal(0, Run(true, "-export", "Capture", Data, ids[0], ids[1]).code);

        string Written(string type, string document, int side) => Path.Combine(_dir, "home", "Places", type, document + "_" + side + ".tif");
        bool[] Stamped(string type, string document) => Enumerable.Range(1, 6).Select(side => DraneTiaBatesTests.Changes(picture, Written(type, document, side)) != (0, 0)).ToArray();
        Assert.Equal(2, documents.Count);
        foreach (string document in documents)
        {
            Assert.Equal(new[] { true, true, false, false, false, false }, Stamped("First", document));
            Assert.Equal(new[] { false, false, false, false, true, true }, Stamped("Last", document));
            Assert.Equal(new[] { true, false, true, false, true, false }, Stamped("Front", document));
            for (int side = 1; side <= 6; side++)
            {
                Assert.Equal((0, 0), DraneTiaBatesTests.Changes(Stamp(number.stack, Path.Combine(_dir, document + side + ".tif"), ("Page.DIndex", (side + 1) / 2), ("Page.DCount", 3)),
                    Written("Number", document, side)));
                Assert.Equal((0, 0), DraneTiaBatesTests.Changes(Stamp(Bates(0, "", "\"Page " + ((side + 1) / 2 + 4) + " / 3\"").stack, Path.Combine(_dir, document + "s" + side + ".tif")),
                    Written("Start", document, side)));
                int skipped = documents.IndexOf(document);
                if (side > 2 * skipped)
                    Assert.Equal((0, 0), DraneTiaBatesTests.Changes(Stamp(perDocument.stack, Path.Combine(_dir, document + "d" + side + ".tif"), ("BatesCounter", (side + 1) / 2 - skipped)),
                        Written("Doc", document, side)));
            }
        }
    }

    /// <summary>The pages of the batch's document after the first are attached (as an Attach scan adds them).</summary>
    private static void AttachedAfterTheFirst()
    {
        foreach (var page in Node.Master.Children[0].Children[0].Children.Skip(1))
            page.Item.IsAttached = true;
    }

    // A stored batch keeps its pages' attached flags: its export with a Bates step "except attached" (!Page.IsAttached)
    // stamps the first sheet only, and the batch stored again keeps them.
    [Fact]
    public void ExportLeavesTheAttachedPagesOfAStoredBatchUnstamped()
    {
        string picture = Picture(Path.Combine(_dir, "p.tif"));
        var ids = _repository.Register("Attached", Path.Combine(_dir, "in"), string.Join("|", Enumerable.Range(0, 4).Select(i => Picture(Path.Combine(_dir, "s" + i + ".tif")))),
            new[] { ActivityStatus.Completed, ActivityStatus.Ready, ActivityStatus.Completed, ActivityStatus.Ready }, outputTypes: StampedType("Stamped", Bates(0, "!Page.IsAttached").operations),
            batchDesign: AttachedAfterTheFirst);
        string document = (string)Content(ids[0], ids[1]).Descendants("Node").Single(n => (string)n.Attribute("type") == "Document").Attribute("id");

        Assert.Equal(0, Run(true, "-export", "Capture", Data, ids[0], ids[1]).code);

        Assert.Equal(new[] { true, true, false, false },
            Enumerable.Range(1, 4).Select(side => DraneTiaBatesTests.Changes(picture, Path.Combine(_dir, "home", "Attached", "Stamped", document + "_" + side + ".tif")) != (0, 0)));
        Assert.Equal(new[] { "false", "true" }, Content(ids[0], ids[1]).Descendants("Node").Where(n => (string)n.Attribute("type") == "Page").Select(n => (string)n.Attribute("attached")));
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
    /// console by deleting the up signal): the batches it completed, by name.
    /// </summary>
    private string[] CaptureSession(string project)
    {
        string signals = Path.Combine(Data, "Signals", project);
        using (var console = Start(true, "-capture", "Capture", Data, project))
        {
            Until(() => File.Exists(Path.Combine(signals, "0.up")));
            StartSignal(signals);

            var batches = Directory.GetFiles(Path.Combine(Repository, project), "*.ipmx").Select(Path.GetFileNameWithoutExtension).OrderBy(b => (string)Content(project, b).Element("Node").Attribute("name")).ToArray();
            Assert.All(batches, batch => Assert.Equal("Capture.Completed", State(project, batch)));

            File.Delete(Path.Combine(signals, "0.up"));
            Assert.True(console.WaitForExit(60000));
            Assert.Equal(0, console.ExitCode);
            return batches;
        }
    }

    // The input reads the project's Input folder as its pane offers it (System.ProjectDirectory + "\Input").
    [Fact]
    public void CaptureRunsASessionPerStartSignalUntilTheUpSignalGoes() =>
        CapturesTheFilesOfItsInputFolder("Captured", _repository.Register("Captured", Path.Combine(_dir, "in"), null, new ActivityStatus[0], design: ProjectInput)[0]);

    /// <summary>A capture session of the registered project takes the two files put in its Input folder.</summary>
    internal void CapturesTheFilesOfItsInputFolder(string name, string project)
    {
        string input = Path.Combine(Data, "Projects", name, "Input");
        foreach (string file in new[] { "a1", "a2" })
            File.SetLastWriteTime(Picture(Path.Combine(input, file + ".tif")), DateTime.Now.AddHours(-1));

        var content = Content(project, CaptureSession(project).Single());
        Assert.Equal(new[] { "a1", "a2" }, content.Descendants("Node").Where(n => (string)n.Attribute("type") == "Image").Select(n => (string)n.Attribute("name")).OrderBy(n => n));
    }

    private static void ProjectInput() => Project.Current.InputType.Settings.SetOption("filepath", @"System.ProjectDirectory + ""\Input""");

    // Four duplex sheets; the project's operations mark the third sheet's sides and the fourth's front blank (a SetVariable,
    // where a project has its blank-page detection), delete blank pages (the third sheet: a duplex page is taken on its
    // rear), swap the sides and reorder the three pages left, whose sides are paired: picked up (4, 2, 1).
    [Fact]
    public void CaptureRunsThePageOperationsOnTheBatch()
    {
        for (int i = 1; i <= 8; i++)
            File.SetLastWriteTime(Picture(Path.Combine(_dir, "in", $"p{i:00}.tif")), DateTime.Now.AddHours(-1));
        string project = _repository.Register("Operated", Path.Combine(_dir, "in"), null, new ActivityStatus[0],
            "<Operations><Plugin factory=\"SetVariable\" variable=\"Page.IsBlank\" expression=\"Input.FileName == &quot;p05&quot; || Input.FileName == &quot;p06&quot; || Input.FileName == &quot;p07&quot;\" />" +
            "<Plugin factory=\"Delete\" page=\"True\" expression=\"Page.IsBlank\" />" +
            "<Plugin factory=\"SwapFrontRear\" /><Plugin factory=\"ReorderPage\" mode=\"Reversed\" /></Operations>",
            " duplex=\"True\" sorting=\"SortedByName\"")[0];

        var pages = Content(project, CaptureSession(project).Single()).Descendants("Node").Where(n => (string)n.Attribute("type") == "Page").Select(p => p.Elements("Node")).ToList();
        Assert.Equal(new[] { "p08 p07", "p04 p03", "p02 p01" }, pages.Select(p => string.Join(" ", p.Select(i => (string)i.Attribute("name")))));
        Assert.All(pages, p => Assert.Equal(new[] { "true", "false" }, p.Select(i => (string)i.Attribute("front"))));
    }

    /// <summary>The project's input takes the files of its folder as pages of its batch, without documents of its own.</summary>
    private static void NotHierarchical() => Project.Current.InputType.Settings.SetOption("hierarchical", "False");

    /// <summary>NotHierarchical, and the wizard's barcode separation on the batch type, deleting the separator (zone "Code").</summary>
    private static void CodedBatches()
    {
        NotHierarchical();
        var batch = Project.Current.Batches.Single();
        batch.Condition = new IPSxCore.Expression.BooleanExpression("!IsNullOrEmpty(Image.Code)");
        batch.DeleteFirstPage = true;
        batch.Fields.Add(new FieldDescriptor("Code") { Formula = new IPSxCore.Expression.StringExpression("Image.Code") });
    }

    // A document type at a page type of each file's first page (the page-type separation wizard's condition), over two
    // files of two pages: a document of the type for each file, named by the designer's default rule (its type and the
    // project's document counter, counted on from its stored value and kept), its formula field filled on that page,
    // without the page when the type deletes it (DeleteFirstPage, or the wizard's Delete among the type's operations); in
    // duplex (two sheets a file), the sheet is typed on its front and taken out whole.
    [Theory]
    [InlineData(0, 1)]
    [InlineData(1, 1)]
    [InlineData(2, 1)]
    [InlineData(2, 2)]
    public void CaptureStartsADocumentOfTheTypeWhoseConditionHolds(int deletion, int sides)
    {
        foreach (string file in new[] { "a", "b" })
            File.SetLastWriteTime(Picture(Path.Combine(_dir, "in", file + ".tif"), pages: 2 * sides), DateTime.Now.AddHours(-1));
        string project = _repository.Register("Separated" + deletion + sides, Path.Combine(_dir, "in"), null, new ActivityStatus[0],
            "<PageDefinitions><PageDefinition name=\"First\"><Condition>Input.PageIndex == 1</Condition></PageDefinition></PageDefinitions>" +
            "<DocumentDefinitions><DocumentDefinition name=\"Invoice\" default=\"true\"" + (deletion == 1 ? " deleteFirstPage=\"true\"" : "") + ">\n" +
            "<Condition>Page.Type == \"First\"</Condition>\n<Naming>Document.Type + \" \" + Document.Counter</Naming>\n" +
            "<Fields><Field name=\"File\" type=\"WideString\"><Formula>Input.FileName</Formula></Field></Fields>\n" +
            (deletion == 2 ? "<Operations><Plugin factory=\"Delete\" page=\"True\" expression=\"Page.Type == &quot;First&quot;\" /></Operations>" : "") + "</DocumentDefinition></DocumentDefinitions>",
            sides == 2 ? " duplex=\"True\"" : "", design: NotHierarchical)[0];
        string counters = Path.Combine(Data, "LocalProjects", "Projects", project);
        Project.WriteCounter(counters, "document.counter", 5);

        var documents = Content(project, CaptureSession(project).Single()).Descendants("Node").Where(n => (string)n.Attribute("type") == "Document").ToList();
        Assert.Equal(new[] { "Invoice 6", "Invoice 7" }, documents.Select(d => (string)d.Attribute("name")));
        Assert.All(documents, d => Assert.Equal("Invoice", (string)d.Attribute("kind")));
        Assert.All(documents, d => Assert.Equal(deletion > 0 ? 1 : 2, d.Elements("Node").Count()));
        Assert.Equal(new[] { "a", "b" }, documents.Select(d => (string)d.Elements("Field").Single().Attribute("value")));
        Assert.Equal(7, Project.ReadCounter(counters, "document"));
    }

    // A page type of each document's first page (AddPageTypeControl's Page.Index), whose operations are the Bates counter
    // and stack, with a document at each file's first page (the wizard's "every file"): only those pages are stamped, a
    // duplex sheet on both its sides.
    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void CaptureRunsAPageTypesOperationsOnItsPagesOnly(int sides)
    {
        foreach (string file in new[] { "a", "b", "c" })
            File.SetLastWriteTime(Picture(Path.Combine(_dir, "in", file + ".tif"), pages: 2 * sides), DateTime.Now.AddHours(-1));
        string project = _repository.Register("PageTyped" + sides, Path.Combine(_dir, "in"), null, new ActivityStatus[0],
            "<PageDefinitions><PageDefinition name=\"First\">\n<Condition>Page.Index == 1</Condition>\n" + Bates(0).operations + "\n</PageDefinition></PageDefinitions>" +
            "<DocumentDefinitions><DocumentDefinition name=\"Sheets\" default=\"true\"><Condition>Input.PageIndex == 1</Condition></DocumentDefinition></DocumentDefinitions>",
            sides == 2 ? " duplex=\"True\"" : "", design: NotHierarchical)[0];

        string batch = CaptureSession(project).Single();
        var images = Content(project, batch).Descendants("Node").Where(n => (string)n.Attribute("type") == "Image").OrderBy(n => (string)n.Attribute("name"));
        string page = Picture(Path.Combine(_dir, "page.tif"));
        Assert.Equal(Enumerable.Range(0, 6 * sides).Select(i => i % (2 * sides) < sides), images.Select(i => DraneTiaBatesTests.Changes(page, Path.Combine(Repository, project, batch, (string)i.Attribute("path"))).bottom > 0));
    }

    // The wizard's barcode separation, deleting the separator, on documents or on batches: ExtractData reads a barcode
    // zone anywhere on the page (a QR code, a Code 39 at the top of the page), a document (batch) of the type starts at
    // each page carrying a code (a duplex sheet carrying it on its front), without that page, and the type's field of
    // formula Image.<zone> keeps that page's code, which the document's naming reads. The first, of the default type,
    // keeps its page that carries none. Each page, of a page type with that field, holds its own code (a sheet its
    // front's), the separators too when they are kept. The project's Bates counter, starting again with each document
    // (batch), numbers each page, a sheet's sides alike, by its place in it: a step stamping where the number is the
    // page's place stamps every page. ExtractData listed after the counter and stack (the designer appends it there)
    // still reads the page before the types place it.
    [Theory]
    [InlineData(false, 1, new[] { "Doc :  1", "0:  1", "Doc A: A 2", "A2:  1", "A3:  1", "Doc B: B 1", "B2:  1" })]
    [InlineData(false, 1, new[] { "Doc :  1", "0:  1", "Doc A: A 2", "A2:  1", "A3:  1", "Doc B: B 1", "B2:  1" }, true, true)]
    [InlineData(true, 1, new[] { "Batch 1:  1", "0:  1", "Batch 2: A 2", "A2:  1", "A3:  1", "Batch 3: B 1", "B2:  1" })]
    [InlineData(false, 2, new[] { "Doc :  1", "0:  2", "Doc A: A 2", "A2:  2", "A3:  2", "Doc B: B 1", "B2:  2" })]
    [InlineData(false, 1, new[] { "Doc :  1", "0:  1", "Doc A: A 3", "A1: A 1", "A2:  1", "A3:  1", "Doc B: B 2", "B1: B 1", "B2:  1" }, false)]
    [InlineData(false, 2, new[] { "Doc :  1", "0:  2", "Doc A: A 3", "A1: A 2", "A2:  2", "A3:  2", "Doc B: B 2", "B1: B 2", "B2:  2" }, false)]
    public void CaptureStartsADocumentAtEachPageCarryingACode(bool onBatch, int sides, string[] expected, bool delete = true, bool readLast = false)
    {
        Assert.True(PluginManager.Load(Path.Combine(Bin, "DraneTia.Operation.dll")));
        var stack = (DraneTia.OperationStackSettings)new SettingsCollection("Operations", null).AddPlugin("ImageProcessing", Guid.NewGuid());
        var barcode = DraneTiaOperationTests.BehindTheBarcodeLicence((DraneTia.StampBarcodeSettings)stack.Stack.Add("StampBarcode").Settings);
        foreach (string file in new[] { "0", "A1", "A2", "A3", "B1", "B2" }.SelectMany(f => new[] { f, f + "r" }.Take(sides)))
        {
            var stream = new StreamContext(new GlobalContext());
            stream.Global.Image = new IPSxCore.Image(Picture(Path.Combine(_dir, "in", file + ".tif"), 1000));
            barcode.Type = file[0] == 'A' ? IPSxCore.Barcodes.Symbology.QR : IPSxCore.Barcodes.Symbology.Code39;
            barcode.Value.Expression = "\"" + file[0] + "\"";
            var plugin = PluginManager.GetPlugin(stack.Factory);
            var context = plugin.Begin(stack);
            context.Stream = stream;
            if (file.EndsWith("1"))
                plugin.Run(context);
            File.SetLastWriteTime(stream.Global.Image.PathOnDisk, DateTime.Now.AddHours(-1));
        }
        var operations = new SettingsCollection("Operations", null);
        operations.AddPlugin("ExtractData", Guid.NewGuid()).Zones.Add(new Zone("Code", ZoneTypes.Barcode, new IpsRect(0, 0, 10, 10)) { IsAnywhere = true });
        var (counter, bates) = DraneTiaBatesTests.Bates(0, onBatch ? 2 : 5);
        bates.EnabledSteps.Single().Condition.Expression = "BatesCounter == Page.DIndex";
        operations.Add(counter);
        operations.Add(bates);
        if (readLast)
            operations.Move(0, 2);
        var text = new StringWriter();
        using (var xml = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            operations.Write(xml);
        string project = _repository.Register("Coded" + onBatch + sides + delete + readLast, Path.Combine(_dir, "in"), null, new ActivityStatus[0], text +
            "<PageDefinitions><PageDefinition name=\"Any\"><Condition>Page.Index &gt; 0</Condition>\n<Fields><Field name=\"Code\" type=\"WideString\"><Formula>Image.Code</Formula></Field></Fields>\n</PageDefinition></PageDefinitions>" + (onBatch ? "" :
            "<DocumentDefinitions><DocumentDefinition name=\"Coded\" default=\"true\"" + (delete ? " deleteFirstPage=\"true\"" : "") + ">\n<Condition>!IsNullOrEmpty(Image.Code)</Condition>\n" +
            "<Naming>\"Doc \" + Document.Code</Naming>\n<Fields><Field name=\"Code\" type=\"WideString\"><Formula>Image.Code</Formula></Field></Fields>\n</DocumentDefinition></DocumentDefinitions>"),
            " sorting=\"SortedByName\"" + (sides == 2 ? " duplex=\"True\"" : ""), design: onBatch ? CodedBatches : NotHierarchical)[0];

        var batches = CaptureSession(project);
        var documents = batches.SelectMany(b => Content(project, b).DescendantsAndSelf("Node")).Where(n => n.Elements("Field").Any()).ToList();
        Assert.Equal(expected, documents.Select(d => (string)d.Attribute("name") + ": " + (string)d.Elements("Field").Single().Attribute("value") + " " + d.Elements("Node").Count()));
        string plain = Picture(Path.Combine(_dir, "plain.tif"), 1000);
        Assert.All(batches.SelectMany(b => Images(project, b)), image => Assert.True(DraneTiaBatesTests.Changes(plain, image).bottom > 0, image));
    }

    /// <summary>
    /// The document type of InvoiceType at each file's first page, numbered by the project's counter, and a batch type of
    /// at most two documents (the wizard's counter on the batch), numbered by its own.
    /// </summary>
    private static void InvoicesBatchByBatch()
    {
        InvoiceType();
        Project.Current.Documents.Single().Condition = new IPSxCore.Expression.BooleanExpression("Input.PageIndex == 1");
        Project.Current.Documents.Single().Naming = new IPSxCore.Expression.StringExpression("\"INV \" + Document.Counter");
        Project.Current.Batches.Single().Condition = new IPSxCore.Expression.BooleanExpression("Document.Count > 2");
        Project.Current.Batches.Single().Naming = new IPSxCore.Expression.StringExpression("\"Lot \" + Batch.Counter");
    }

    // The batch type's condition holds on the third file's document: it starts a batch of its own, and each batch, the
    // first too, is named by its type's rule and completed with its documents, of the document type, numbered from 1 in
    // each batch. Validation checks the document's required field.
    [Fact]
    public void CaptureStartsABatchWhereTheBatchTypesConditionHolds()
    {
        foreach (string file in new[] { "a", "b", "c", "d" })
            File.SetLastWriteTime(Picture(Path.Combine(_dir, "in", file + ".tif"), pages: 2), DateTime.Now.AddHours(-1));
        string project = _repository.Register("Parted", Path.Combine(_dir, "in"), null, new ActivityStatus[0], design: InvoicesBatchByBatch)[0];

        var batches = CaptureSession(project);
        var roots = batches.Select(b => Content(project, b).Element("Node")).ToList();
        Assert.Equal(new[] { "Lot 1: INV 1 INV 2", "Lot 2: INV 1 INV 2" }, roots.Select(r => (string)r.Attribute("name") + ": " + string.Join(" ", r.Elements("Node").Select(d => (string)d.Attribute("name")))));
        Assert.All(roots.SelectMany(r => r.Elements("Node")), d => Assert.Equal("Document", (string)d.Attribute("kind")));

        _repository.Advance(project, batches[0], ActivityStatus.Ready);
        Run(true, "-validate", "Capture", Data, project, batches[0]);
        Assert.Equal("Validation.OnError", State(project, batches[0]));
    }

    // The Bates numbering as the wizard sets it up (a counter kept by the project, a stack stamping a prefix and the
    // counter padded to 5 in the footer): two capture sessions of two pages number them 1 to 4, or 1, 2 and again 1, 2
    // when the counter starts again with each batch. Of two files of two pages, with a document at each file's first
    // page (the wizard's "every file") named by what a step after the stack read of the counter, 1 to 8 (Doc 1, Doc 3...),
    // or 1, 2 in each document when it starts again with each document, a page field reading the counter holding the
    // page's number. Of two files of three pages, whose first the page-type separation wizard takes out (a page type at
    // it, a document of a type there deleting that page), 1, 2 in each document named by the counter, or 1 to 8 with a counter
    // whose condition leaves that page out: the counter passes over the page taken out, giving it the number of the next page.
    [Theory]
    [InlineData(0, new[] { 1, 2, 3, 4 }, 0)]
    [InlineData(2, new[] { 1, 2, 1, 2 }, 0)]
    [InlineData(0, new[] { 1, 2, 3, 4, 5, 6, 7, 8 }, 1)]
    [InlineData(5, new[] { 1, 2, 1, 2, 1, 2, 1, 2 }, 1)]
    [InlineData(5, new[] { 1, 2, 1, 2, 1, 2, 1, 2 }, 2)]
    [InlineData(0, new[] { 1, 2, 3, 4, 5, 6, 7, 8 }, 2, "Image.IsFirstStream && Page.Type != \"First\"")]
    public void CaptureStampsTheBatesNumbersBatchAfterBatch(int reset, int[] numbers, int documents, string counterCondition = "Image.IsFirstStream")
    {
        var (stack, operations) = Bates(reset);
        operations = operations.Replace("condition=\"Image.IsFirstStream\"", "condition=\"" + System.Security.SecurityElement.Escape(counterCondition) + "\"");
        string project = _repository.Register("Bates" + reset + documents, Path.Combine(_dir, "in"), null, new ActivityStatus[0], documents == 0 ? operations : documents == 1 ?
            operations.Replace("</Operations>", "<Plugin factory=\"SetVariable\" variable=\"Seen\" expression=\"&quot;&quot; + BatesCounter\" /></Operations>") +
            "<PageDefinitions><PageDefinition name=\"Any\"><Condition>Page.Index &gt; 0</Condition><Fields><Field name=\"N\" type=\"WideString\"><Formula>\"\" + BatesCounter</Formula></Field></Fields></PageDefinition></PageDefinitions>" +
            "<DocumentDefinitions><DocumentDefinition name=\"Sheets\" default=\"true\"><Condition>Input.PageIndex == 1</Condition><Naming>\"Doc \" + Seen</Naming></DocumentDefinition></DocumentDefinitions>" :
            operations + "<PageDefinitions><PageDefinition name=\"First\"><Condition>Input.PageIndex == 1</Condition></PageDefinition></PageDefinitions><DocumentDefinitions><DocumentDefinition name=\"Sheets\" default=\"true\">" +
            "<Condition>Page.Type == \"First\"</Condition><Naming>\"Doc \" + BatesCounter</Naming><Operations><Plugin factory=\"Delete\" page=\"True\" expression=\"Page.Type == &quot;First&quot;\" /></Operations></DocumentDefinition></DocumentDefinitions>",
            design: documents > 0 ? NotHierarchical : null)[0];
        string signals = Path.Combine(Data, "Signals", project);

        using (var console = Start(true, "-capture", "Capture", Data, project))
        {
            Until(() => File.Exists(Path.Combine(signals, "0.up")));
            foreach (string batch in new[] { "a", "b" })
            {
                foreach (string file in Directory.GetFiles(Directory.CreateDirectory(Path.Combine(_dir, "in")).FullName))
                    File.Delete(file);
                foreach (string page in new[] { batch + "1", batch + "2" })
                    File.SetLastWriteTime(Picture(Path.Combine(_dir, "in", page + ".tif"), pages: numbers.Length / 4 + documents / 2), DateTime.Now.AddHours(-1));
                StartSignal(signals);
            }
            File.Delete(Path.Combine(signals, "0.up"));
            Assert.True(console.WaitForExit(60000));
        }

        // Each page, batch after batch in the order captured, is the page stamped here with its number.
        var batches = Directory.GetFiles(Path.Combine(Repository, project), "*.ipmx").Select(Path.GetFileNameWithoutExtension).OrderBy(b => (string)Content(project, b).Element("Node").Attribute("name")).ToList();
        var pages = batches.SelectMany(b => Images(project, b)).ToList();
        if (documents > 0)
            Assert.Equal(numbers.Where((n, i) => i % 2 == 0).Select(n => "Doc " + n), batches.SelectMany(b => Content(project, b).Descendants("Node").Where(n => (string)n.Attribute("type") == "Document").Select(d => (string)d.Attribute("name"))));
        if (documents == 1)
            Assert.Equal(numbers.Select(n => n.ToString()), batches.SelectMany(b => Content(project, b).Descendants("Node").Where(n => (string)n.Attribute("type") == "Page").Select(p => (string)p.Elements("Field").Single().Attribute("value"))));
        Assert.Equal(numbers.Length, pages.Count);
        for (int i = 0; i < numbers.Length; i++)
            Assert.Equal((0, 0), DraneTiaBatesTests.Changes(Stamp(stack, Path.Combine(_dir, i + ".tif"), ("BatesCounter", numbers[i])), pages[i]));
    }

    /// <summary>A picture (Picture) at the path, stamped here by the stack with the variables given: its path.</summary>
    private static string Stamp(DraneTia.BatesStampingStackSettings stack, string path, params (string name, object value)[] variables)
    {
        var stream = new StreamContext(new GlobalContext());
        stream.Global.Image = new IPSxCore.Image(Picture(path));
        foreach (var (name, value) in variables)
            stream.Global.Variables[name] = value;
        var plugin = PluginManager.GetPlugin(stack.Factory);
        var context = plugin.Begin(stack);
        context.Stream = stream;
        plugin.Run(context);
        return stream.Global.Image.PathOnDisk;
    }

    /// <summary>The batch type takes the readings of the barcode zones "Code", "Blank" and "Matrix" in its fields of those names.</summary>
    private static void CodeFields()
    {
        foreach (string zone in new[] { "Code", "Blank", "Matrix" })
            Project.Current.Batches[0].Fields.Add(new FieldDescriptor(zone) { Formula = new IPSxCore.Expression.StringExpression("Image." + zone) });
    }

    // A project whose operations are the image-processing stack (an image stamp and a barcode stamp), the blank
    // flags and the zones' reading: the capture completes, its page stored black and white as it was, with both stamps
    // drawn where set (the red logo in black); the barcode zone over the stamp reads its code into the batch's field, the
    // one over blank paper reads nothing, and so does the wizard's zone found anywhere with its type (Data Matrix) kept
    // with the project.
    [Fact]
    public void CaptureDrawsTheStacksStampsOnThePages()
    {
        File.SetLastWriteTime(Picture(Path.Combine(_dir, "in", "a1.tif"), 200), DateTime.Now.AddHours(-1));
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
        var zones = operations.AddPlugin("ExtractData", Guid.NewGuid()).Zones;
        zones.Add(new Zone("Total", ZoneTypes.Normal, new IpsRect(10, 10, 40, 90)));
        zones.Add(new Zone("Code", ZoneTypes.Barcode, new IpsRect(5, 50, 80, 100)));
        zones.Add(new Zone("Blank", ZoneTypes.Barcode, new IpsRect(0, 0, 4, 100)));
        zones.Add(new Zone("Matrix", ZoneTypes.Barcode, new IpsRect(0, 0, 10, 10)) { IsAnywhere = true, BcrSettings = { Primary = AdvancedBarcodeTypes.Find(IDRSNET.BarcodeType.TwoDimensional_Datamatrix) } });
        var text = new StringWriter();
        using (var xml = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            operations.Write(xml);
        string project = _repository.Register("Stamped", Path.Combine(_dir, "in"), null, new ActivityStatus[0], text.ToString(), design: CodeFields)[0];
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
        var fields = Content(project, batch).Element("Node").Elements("Field").ToDictionary(f => (string)f.Attribute("name"), f => (string)f.Attribute("value"));
        Assert.Equal(("IPSx", "", ""), (fields["Code"], fields["Blank"], fields["Matrix"]));
        string page = (string)Content(project, batch).Descendants("Node").Single(n => (string)n.Attribute("type") == "Image").Attribute("path");
        using (var code = (Bitmap)barcode.Bitmap.Clone())
        using (var stamped = new Bitmap(Path.Combine(Repository, project, batch, page)))
        {
            Assert.Equal(Color.Black.ToArgb(), stamped.GetPixel(45, 30).ToArgb());
            Assert.Equal(200, stamped.HorizontalResolution);
            Assert.All(Enumerable.Range(0, Math.Min(code.Height, 90)), y => Assert.Equal(code.GetPixel(20, y).ToArgb(), stamped.GetPixel(120, 10 + y).ToArgb()));
        }
    }

    /// <summary>
    /// Captures the file, made an hour ago, through a stack of the steps the designer adds by name ("Rotate" turns by 90,
    /// "Stamp" stamps the page's number), whole in the project file the console reads (a project named by the steps and the
    /// file): the stack's stamp and the stored pages.
    /// </summary>
    private (DraneTia.StampSettings stamp, List<string> pages) CaptureThroughTheStack(string file, params string[] steps)
    {
        File.SetLastWriteTime(file, DateTime.Now.AddHours(-1));
        PluginManager.Load(Path.Combine(Bin, "DraneTia.Operation.dll"));
        var operations = new SettingsCollection("Operations", null);
        var stack = (DraneTia.OperationStackSettings)operations.AddPlugin("ImageProcessing", Guid.NewGuid());
        DraneTia.StampSettings stamp = null;
        foreach (string step in steps)
            if (step == "Rotate")
                stack.AddRotation(90);
            else if (step == "Stamp")
                (stamp = (DraneTia.StampSettings)stack.Stack.Add("Stamp").Settings).Expression.Expression = "\"Page \" + Input.PageIndex";
            else
                stack.Stack.Add(step);
        var text = new StringWriter();
        using (var xml = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            operations.Write(xml);
        string project = _repository.Register(string.Concat(steps) + Path.GetFileNameWithoutExtension(file), Path.GetDirectoryName(file), null, new ActivityStatus[0], text.ToString(), " filelist=\"*.*\"")[0];

        Assert.Equal(steps, XDocument.Load(Path.Combine(Data, "LocalProjects", "Projects", project, "project.ipsx"))
            .Descendants("Plugin").Where(p => (string)p.Parent.Attribute("factory") == "ImageProcessing").Select(p => (string)p.Attribute("factory")));

        string batch = CaptureSession(project).Single();
        return (stamp, Images(project, batch).ToList());
    }

    /// <summary>
    /// What a stored page file is: a TIFF's depth, compression and resolution ("tif 1 CCITT_T6 200": black and white, G4,
    /// 200 dpi), a PNG's resolution ("png 200"), or a JPEG's first quantization step and JFIF resolution ("jpg 6 200" at
    /// quality 80, 800 at quality 1; 0 without one).
    /// </summary>
    private static string Kind(string path)
    {
        byte[] bytes = File.ReadAllBytes(path);
        if (bytes[0] == 0xFF)
        {
            // The table's precision (8 or 16 bits) and its first step.
            int table = Enumerable.Range(0, bytes.Length - 1).First(i => bytes[i] == 0xFF && bytes[i + 1] == 0xDB) + 4;
            return "jpg " + (bytes[table] >> 4 == 0 ? bytes[table + 1] : bytes[table + 1] << 8 | bytes[table + 2]) + " " + (bytes[13] == 1 ? bytes[14] << 8 | bytes[15] : 0);
        }
        if (bytes[0] == 0x89)
            using (var png = new Bitmap(path))
                return "png " + Math.Round(png.HorizontalResolution);
        using (var tiff = Tiff.Open(path, "r"))
            return "tif " + tiff.GetField(TiffTag.BITSPERSAMPLE)[0].ToInt() * tiff.GetFieldDefaulted(TiffTag.SAMPLESPERPIXEL)[0].ToInt() + " " +
                (Compression)tiff.GetField(TiffTag.COMPRESSION)[0].ToInt() + " " + tiff.GetField(TiffTag.XRESOLUTION)?[0].ToFloat();
    }

    // A stack of the steps the designer adds by name (Rotate 90, Negative, Greyscale, Binarize, the engine's Deskew and
    // a text stamp of the page's number) over a file of two colour pages of 200 dpi, dark on their left and light on their
    // right: each page is stored turned, inverted and black and white (a G4 page of 200 dpi; the engine's Deskew leaves it
    // as it was), stamped with its own number.
    [Fact]
    public void CaptureRunsTheStacksImageStepsOnThePages()
    {
        var (stamp, pages) = CaptureThroughTheStack(Picture(Path.Combine(_dir, "in", "colour.tif"), 150, 2, true), "Rotate", "Negative", "Greyscale", "Binarize", "Deskew", "Stamp");
        Assert.Equal(2, pages.Count);
        for (int i = 0; i < 2; i++)
        {
            Assert.Equal("tif 1 CCITT_T6 200", Kind(pages[i]));
            // The page turned (its left half on top), light on top once inverted, dark below, and the stamp (in black and white).
            string expected = Path.Combine(_dir, i + ".png");
            using (var stored = new Bitmap(pages[i]))
            using (var page = new Bitmap(150, 200))
            {
                // The stamp is as high as the page's resolution makes its points.
                if (stored.HorizontalResolution > 0)
                    page.SetResolution(stored.HorizontalResolution, stored.VerticalResolution);
                using (var graphics = Graphics.FromImage(page))
                {
                    graphics.Clear(Color.White);
                    graphics.FillRectangle(Brushes.Black, 0, 100, 150, 100);
                    stamp.Draw(graphics, new VariableCollection { ["Input.PageIndex"] = i + 1 });
                }
                page.Save(expected);
            }
            Assert.Equal((0, 0), DraneTiaBatesTests.Changes(expected, pages[i], 0.5f));
        }
    }

    // Each page a step redraws is written back as it was, its resolution in its file and batch: a black-and-white G4 page
    // turned and stamped stays one of its resolution, a colour page in greyscale is an 8-bit grey one, a JPEG-compressed
    // colour page turned stays one, a palette page turned keeps its colours (24-bit), a PNG page the engine deskews stays a
    // PNG, and a JPEG page inverted and deskewed in a project without JpegQuality is written at the default quality (80).
    [Theory]
    [InlineData("G4", "Rotate Stamp", "tif 1 CCITT_T6 200")]
    [InlineData("RGB", "Greyscale", "tif 8 NONE 200")]
    [InlineData("JPEG", "Rotate", "tif 24 JPEG 200")]
    [InlineData("PALETTE", "Rotate", "tif 24 LZW 200")]
    [InlineData("png", "Deskew", "png 200")]
    [InlineData("jpg", "Negative Deskew", "jpg 6 200")]
    public void CaptureWritesEachPageBackAsItWas(string input, string steps, string stored)
    {
        string file = Picture(Path.Combine(_dir, "in", input + ".tif"), 150, 1, input != "G4", input == "G4" ? Compression.CCITTFAX4 : input == "JPEG" ? Compression.JPEG
            : input == "PALETTE" ? Compression.LZW : Compression.NONE, input == "PALETTE");
        if (input.ToLowerInvariant() == input)
        {
            // A 200-dpi PNG or JPEG (quality 80) of the page, written as the image-file output writes one.
            Assert.True(new IPSxCore.Image(file).SaveExternalCopy(file = Path.ChangeExtension(file, input), -1, 0, 80, 0, 0));
            File.Delete(Path.ChangeExtension(file, "tif"));
        }
        string page = CaptureThroughTheStack(file, steps.Split(' ')).pages.Single();
        Assert.Equal(stored, Kind(page));
        Assert.Equal(200, Math.Round((double?)XDocument.Load(Path.Combine(Path.GetDirectoryName(page), "Batch.xml")).Descendants("Node").Single(n => (string)n.Attribute("type") == "Image").Attribute("dpi") ?? 0));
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

    /// <summary>The repository of a data folder made elsewhere (047's start), for the console's runs only.</summary>
    internal IPSxConsoleRepository(string data) => Data = data;

    public string Data { get; } = Path.Combine(Path.GetTempPath(), "ipsxconsole-data-" + Guid.NewGuid().ToString("N"));

    public void Dispose() => Directory.Delete(Data, true);

    /// <summary>
    /// Registers the project (with the operations' XML, its input's own options and its output types, when given; else
    /// image files), and with a page given, a batch of it checked in and set through the statuses: their ids. Several
    /// pages given (joined by '|') are duplex sheets, front and rear in turn. A design step given is run on the loaded
    /// project (the current one), which is then saved and loaded again; with fields given, the batch's document is of
    /// the project's default document type, with those values; with emptyDocument, a document without pages follows it. A
    /// batch design step given is run on the batch (Node.Master's) before it is checked in.
    /// </summary>
    public string[] Register(string name, string input, string page, ActivityStatus[] statuses, string operations = "", string inputOptions = "", string outputTypes = null,
        CrossAppDomainDelegate design = null, Dictionary<string, object> fields = null, bool emptyDocument = false, CrossAppDomainDelegate batchDesign = null)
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
        _domain.SetData("empty", emptyDocument);
        _domain.SetData("batchDesign", batchDesign);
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
        var project = new Project(null, true) { FilePath = (string)domain.GetData("file") };
        project.Load(true);
        if (domain.GetData("design") is CrossAppDomainDelegate design)
        {
            design();
            project.Save(null, null, true);
            project = new Project(null, true) { FilePath = project.FilePath };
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
        if ((bool)domain.GetData("empty"))
            batchNode.Add(new Node(new Document("D2")));
        (domain.GetData("batchDesign") as CrossAppDomainDelegate)?.Invoke();
        var batch = ManagedProjectServiceFacade.CreateManagedBatchSync(batchNode.Name, batchNode.Id);
        ManagedProjectServiceFacade.LocalService.BatchCheckIn(managed, batchNode).RunSynchronously();
        domain.SetData("batch", batch.Id.ToString());
        AdvanceInDomain();
    }

    /// <summary>Sets a batch of the project through the statuses, as Register sets the batch it makes.</summary>
    public void Advance(string project, string batch, params ActivityStatus[] statuses)
    {
        _domain.SetData("project", project);
        _domain.SetData("batch", batch);
        _domain.SetData("statuses", statuses);
        _domain.DoCallBack(AdvanceInDomain);
    }

    private static void AdvanceInDomain()
    {
        var domain = AppDomain.CurrentDomain;
        var service = ManagedProjectServiceFacade.LocalService;
        var batch = service.GetManagedBatch(Guid.Parse((string)domain.GetData("project")), Guid.Parse((string)domain.GetData("batch")));
        foreach (var status in (ActivityStatus[])domain.GetData("statuses"))
            service.UpdateManagedBatch(batch, status, User.AutomaticUserId, "", status == ActivityStatus.Ready);
        service.TryUnlockBatch(batch);
    }
}
