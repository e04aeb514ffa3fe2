using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using IPSxCore.Expression;
using PriroVex;
using Xunit;

/// <summary>
/// 005 (PriroVex), the custom forms. Under Mono the form and its zones load (with stubs/PresentationCore beside the
/// tests); drawing and publishing to TIFF need WPF. The records come from the PostgreSQL DSN of
/// tests/Backend.Tests/odbc/start-postgres.sh.
/// </summary>
public class PriroVexTests
{
    const string Dsn = "Dsn=DrareNoODBC;Uid=drareno;Pwd=drareno";

    static string NewFolder()
    {
        string dir = Path.Combine(Path.GetTempPath(), "PriroVexTests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    static FxForm FormOverTwoRecords()
    {
        var form = FxForm.Current;
        form.Dsn = Dsn;
        form.Sql = new StringExpression("\"SELECT 'a' AS name UNION ALL SELECT 'b'\"");
        form.Reset();
        return form;
    }

    [Fact]
    public void FormWithEachZoneKindIsSavedAndLoadedBack()
    {
        string dir = NewFolder();
        string png = Path.Combine(dir, "logo.png");
        using (var bitmap = new Bitmap(4, 4))
            bitmap.Save(png, ImageFormat.Png);
        var form = FxForm.Current;
        form.Reset();

        // The barcode library's licence file is checked; the test starts just behind that check.
        Assert.Throws<FileNotFoundException>(() => new FxBarcode());
        typeof(FxBarcode).GetField("_isAsposeActivated", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);

        var page = new FxPage { Angle = 90 };
        page.Zones.Add(new FxText { Left = 5, Value = new StringExpression("Document.Name") });
        page.Zones.Add(new FxBarcode { Resolution = 300, TypeAsString = "QR", TextPositionAsInteger = 1 });
        page.Zones.Add(new FxImage { ImageFileName = png });
        page.Zones.Add(new FxPatchcode { Type = PatchType.Type_T });
        page.Zones.Add(new FxRect { Top = 12.5, Thickness = 3 });
        form.Pages.Add(page);
        form.Save(Path.Combine(dir, "form.ipsdg"));
        form.Reset();
        form.Load(Path.Combine(dir, "form.ipsdg"));

        var zones = form.Pages.Single().Zones;
        Assert.Equal(new[] { typeof(FxText), typeof(FxBarcode), typeof(FxImage), typeof(FxPatchcode), typeof(FxRect) }, zones.Select(z => z.GetType()));
        Assert.Equal(90, form.Pages[0].Angle);
        Assert.Equal(5, zones[0].Left);
        Assert.Equal("Document.Name", ((FxText)zones[0]).Value.Expression);
        Assert.Equal("QR", ((FxBarcode)zones[1]).TypeAsString);
        Assert.Equal(1, ((FxBarcode)zones[1]).TextPositionAsInteger);
        Assert.Equal(File.ReadAllBytes(png), File.ReadAllBytes(((FxImage)zones[2]).ImageFileName));
        Assert.Equal(PatchType.Type_T, ((FxPatchcode)zones[3]).Type);
        Assert.Equal(12.5, zones[4].Top);
        Assert.Equal(3, ((FxRect)zones[4]).Thickness);
        Assert.Equal("form", form.Name);
        Assert.False(form.HasChanges());
        // Loading let go of the file: the form is saved back to it.
        Assert.True(form.Save(Path.Combine(dir, "form.ipsdg")));
    }

    [Fact]
    public void PublishedFilesAreNamedByTheOutputAndTheRecordIndex()
    {
        // Publish writes one file per record at ConstructFilepath(index) with Document.Index set to the record's
        // index (the TIFF itself needs WPF); CheckImageFileExists looks for the same files.
        string dir = NewFolder();
        var form = FormOverTwoRecords();
        File.Create(Path.Combine(dir, "untitled1.tif")).Dispose();

        form.Output.Expression = "\"" + dir + "/\" + Document.Name + Document.Index";
        form.CurrentForm = true;
        Assert.False(form.CheckImageFileExists());
        form.CurrentForm = false;
        Assert.True(form.CheckImageFileExists());

        // A literal existing folder gets the form's name, the index for all records, and ".tif".
        form.Output.Expression = "\"" + dir + "\"";
        Assert.True(form.CheckImageFileExists());
        form.CurrentForm = true;
        Assert.False(form.CheckImageFileExists());

        form.Output.Expression = "\"\"";
        Assert.False(form.CheckOutputValid());
    }

    [Fact]
    public void CurrentRecordIsTheOneSearchedFor()
    {
        string dir = NewFolder();
        var form = FormOverTwoRecords();
        File.Create(Path.Combine(dir, "b.tif")).Dispose();
        form.Output.Expression = "\"" + dir + "/\" + Column[name]";
        form.CurrentForm = true;

        Assert.False(form.CheckImageFileExists());
        form.Search("b");
        Assert.True(form.CheckImageFileExists());
        Assert.True(form.CheckOutputValid());
    }
}
