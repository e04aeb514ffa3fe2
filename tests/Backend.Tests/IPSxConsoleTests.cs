using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using BitMiracle.LibTiff.Classic;
using IPSxCore;
using Xunit;

// 007 (IPSxConsole.exe) started as its own process on what is made here. The jobs past the licence
// checks (the OCR engine's modules, the AutoCapture feature) start just behind them: a small host
// marks those checks as passed, then runs IPSxConsole.exe's Main in its process.
public class IPSxConsoleTests : IDisposable
{
    private static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
    private readonly string _dir = Path.Combine(Path.GetTempPath(), "ipsxconsole-" + Guid.NewGuid().ToString("N"));

    public IPSxConsoleTests()
    {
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
        return AppDomain.CurrentDomain.ExecuteAssembly(AppDomain.CurrentDomain.BaseDirectory + ""IPSxConsole.exe"", args);
    }
}";

    private static readonly Lazy<string> Host = new Lazy<string>(() =>
    {
        string exe = Path.Combine(Bin, "IPSxConsoleBehindTheGates.exe");
        var options = new CompilerParameters(new[] { "System.dll", Path.Combine(Bin, "IPSxCore.dll"), Path.Combine(Bin, "CyvaTixApi.dll") }, exe) { GenerateExecutable = true };
        var result = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(options, HostSource);
        Assert.False(result.Errors.HasErrors, string.Join("\n", result.Errors.Cast<CompilerError>()));
        return exe;
    });

    /// <summary>Runs the program (behind the gates when asked) with HOME in the test's folder: exit code and output.</summary>
    private (int code, string output, string error) Run(bool behindTheGates, params string[] args)
    {
        string exe = behindTheGates ? Host.Value : Path.Combine(Bin, "IPSxConsole.exe");
        var start = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\"")))
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        start.EnvironmentVariables["HOME"] = Path.Combine(_dir, "home");
        // The expression files are written in French culture, as the harness reads them.
        start.EnvironmentVariables["LANG"] = "fr_FR.UTF-8";
        using (var process = Process.Start(start))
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

    /// <summary>A black-and-white page image of 200 dpi (as a scanner gives it).</summary>
    private static string Picture(string path)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        using (var tiff = Tiff.Open(path, "w"))
        {
            tiff.SetField(TiffTag.IMAGEWIDTH, 200);
            tiff.SetField(TiffTag.IMAGELENGTH, 100);
            tiff.SetField(TiffTag.BITSPERSAMPLE, 1);
            tiff.SetField(TiffTag.SAMPLESPERPIXEL, 1);
            tiff.SetField(TiffTag.PHOTOMETRIC, Photometric.MINISWHITE);
            tiff.SetField(TiffTag.XRESOLUTION, 200.0);
            tiff.SetField(TiffTag.YRESOLUTION, 200.0);
            tiff.SetField(TiffTag.RESOLUTIONUNIT, ResUnit.INCH);
            for (int row = 0; row < 100; row++)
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
}
