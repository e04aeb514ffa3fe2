using System;
using System.IO;
using System.Linq;
using System.Reflection;
using PdfSharp.Pdf;
using SkiaSharp;
using Xunit;

// 002_Pdf (Pdf.exe) run through its own Main, on 3-page PDFs made here: page 2 turned 90 degrees, one copy locked.
public class PdfTests : IDisposable
{
    private readonly string _dir = Path.Combine(Path.GetTempPath(), "PdfTests-" + Guid.NewGuid().ToString("N"));
    private readonly string _plain;
    private readonly string _locked;

    public PdfTests()
    {
        Directory.CreateDirectory(_dir);
        // No licence file ships: the tests start just behind the licence check, as if it had passed.
        typeof(Pdf.PDFConverter).GetField("_hasLicense", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
        _plain = MakePdf("three.pdf", null);
        _locked = MakePdf("locked.pdf", "secret");
    }

    public void Dispose() => Directory.Delete(_dir, true);

    private string MakePdf(string name, string password)
    {
        string path = Path.Combine(_dir, name);
        using (var document = new PdfDocument())
        {
            for (int i = 0; i < 3; i++)
                document.AddPage().Rotate = i == 1 ? 90 : 0;
            if (password != null)
                document.SecuritySettings.UserPassword = password;
            document.Save(path);
        }
        return path;
    }

    private static int Run(params string[] args)
    {
        MethodInfo main = typeof(Pdf.PDFConverter).Assembly.GetType("Pdf.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
        return (int)main.Invoke(null, new object[] { args });
    }

    private string[] Files(string dir) => Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n).ToArray();

    [Fact]
    public void CountWritesThePageCount()
    {
        string txt = Path.Combine(_dir, "pages.txt");
        Assert.Equal(0, Run("/c:count", "/s:" + _plain, "/d:" + txt));
        Assert.Equal("3", File.ReadAllText(txt));
    }

    [Fact]
    public void TwoWorkersRenderEveryPageOnce()
    {
        string outDir = Path.Combine(_dir, "out");
        string pattern = Path.Combine(outDir, "page%d.jpg");
        Assert.Equal(0, Run("/c:print", "/s:" + _locked, "/d:" + pattern, "/rx:72", "/j:80", "/ti:1", "/tc:2", "/pw:secret"));
        Assert.Equal(new[] { "page1.jpg", "page3.jpg" }, Files(outDir));
        Assert.Equal(0, Run("/c:print", "/s:" + _locked, "/d:" + pattern, "/rx:72", "/j:80", "/ti:2", "/tc:2", "/pw:secret"));
        Assert.Equal(new[] { "page1.jpg", "page2.jpg", "page3.jpg" }, Files(outDir));
        // An A4 page at 72 dpi is 595 x 842 pixels; the turned page 2 comes out lying.
        using (SKBitmap page1 = SKBitmap.Decode(Path.Combine(outDir, "page1.jpg")))
        using (SKBitmap page2 = SKBitmap.Decode(Path.Combine(outDir, "page2.jpg")))
        {
            Assert.Equal(new[] { 595, 842 }, new[] { page1.Width, page1.Height });
            Assert.Equal(new[] { 842, 595 }, new[] { page2.Width, page2.Height });
        }
    }

    [Fact]
    public void RenderingAgainIntoTheSameFolderReplacesThePages()
    {
        string outDir = Path.Combine(_dir, "again");
        string pattern = Path.Combine(outDir, "page%d.jpg");
        Assert.Equal(0, Run("/c:print", "/s:" + _plain, "/d:" + pattern, "/rx:72", "/j:80"));
        Assert.Equal(0, Run("/c:print", "/s:" + _plain, "/d:" + pattern, "/rx:72", "/j:80"));
        Assert.Equal(new[] { "page1.jpg", "page2.jpg", "page3.jpg" }, Files(outDir));
    }

    [Fact]
    public void WrongPasswordCountsZeroAndRendersNothing()
    {
        string txt = Path.Combine(_dir, "pages.txt");
        Assert.Equal(0, Run("/c:count", "/s:" + _locked, "/d:" + txt, "/pw:wrong"));
        Assert.Equal("0", File.ReadAllText(txt));
        string outDir = Path.Combine(_dir, "out");
        Assert.Equal(1, Run("/c:print", "/s:" + _locked, "/d:" + Path.Combine(outDir, "page%d.jpg"), "/pw:wrong"));
        Assert.Empty(Files(outDir));
    }

    [Fact]
    public void BadArgumentsGiveTheUsageCodeAndAMissingInputTwo()
    {
        Assert.Equal(1, Run("/c:count", "/s:" + _plain));
        Assert.Equal(2, Run("/c:count", "/s:" + Path.Combine(_dir, "none.pdf"), "/d:" + Path.Combine(_dir, "pages.txt")));
    }
    // IPSxCore.PDFConverter runs Pdf.exe as its own processes, which stop at the tool's licence check: the core's side
    // then counts 0 pages and hands each worker's failure to ExceptionHandler.
    [Fact]
    public void CoreConverterReportsTheToolsRefusal()
    {
        var converter = new IPSxCore.PDFConverter { Filename = _plain, ThreadCount = 2 };
        Assert.Equal(0, converter.GetPageCount());

        var failures = new System.Collections.Concurrent.ConcurrentQueue<string>();
        EventHandler<IPSxCore.PdfConverterJobEventArgs> handler = (sender, e) => failures.Enqueue(e.Message);
        IPSxCore.PDFConverter.ExceptionHandler += handler;
        try
        {
            converter.ConvertPDF(3, Path.Combine(_dir, "page%d.jpg"));
            for (int i = 0; i < 600 && failures.Count < 2; i++)
                System.Threading.Thread.Sleep(100);
        }
        finally
        {
            IPSxCore.PDFConverter.ExceptionHandler -= handler;
        }

        Assert.Equal(2, failures.Count);
        Assert.All(failures, m => Assert.Contains("license", m, StringComparison.OrdinalIgnoreCase));
        Assert.Empty(Directory.GetFiles(_dir, "page*"));
    }
}
