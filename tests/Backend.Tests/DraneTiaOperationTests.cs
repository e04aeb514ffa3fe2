using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using DraneTia;
using IPSxCore;
using IPSxCore.Barcodes;
using Xunit;

/// <summary>
/// 013 (DraneTia.Operation) as PluginManager loads it: the image-processing stack with its image and barcode
/// stamps, the zone reading ("ExtractData") and the blank flags ("ExtractBlank"), each plug-in run as a flow runs
/// its steps; the barcode type table.
/// </summary>
public class DraneTiaOperationTests : IDisposable
{
    private readonly string _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dranetia-operation-" + Guid.NewGuid().ToString("N"))).FullName;

    public DraneTiaOperationTests()
    {
        SystemVariables.ProjectDirectory = _dir;
        Assert.True(PluginManager.Load("DraneTia.Operation.dll"));
    }

    public void Dispose()
    {
        SystemVariables.ProjectDirectory = null;
        Directory.Delete(_dir, true);
    }

    /// <summary>A red square of 10 pixels in the test's folder (a stamp's picture).</summary>
    private string Logo()
    {
        string logo = Path.Combine(_dir, "logo.png");
        using (var bitmap = new Bitmap(10, 10))
        {
            using (var graphics = Graphics.FromImage(bitmap))
                graphics.Clear(Color.Red);
            bitmap.Save(logo);
        }
        return logo;
    }

    /// <summary>A side of the page (200 by 100, white, with a black band when inked) in the test's folder, on the page's node.</summary>
    private IPSxCore.Image Side(string name, bool inked, Node page)
    {
        string file = Path.Combine(_dir, name);
        using (var bitmap = new Bitmap(200, 100))
        {
            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
                if (inked)
                    graphics.FillRectangle(Brushes.Black, 0, 40, 200, 10);
            }
            bitmap.Save(file);
        }
        var image = new IPSxCore.Image(file);
        page.Add(new Node(image));
        return image;
    }

    /// <summary>
    /// The plug-in of the settings run on the image as a flow runs its step (Begin, Run, End, Free) on a stream
    /// carrying the image (and the engine's image of a preview, when given): the stream.
    /// </summary>
    internal static StreamContext Run(Settings settings, IPSxCore.Image image, GlobalContext global = null, IDRSNET.CImage preview = null)
    {
        var plugin = PluginManager.GetPlugin(settings.Factory);
        var context = plugin.Begin(settings);
        context.Stream = new StreamContext(global ?? new GlobalContext()) { Node = image.Parent ?? image.Node, IdrsImage = preview };
        context.Stream.Global.Image = image;
        plugin.Run(context);
        plugin.End(context);
        plugin.Free(context);
        return context.Stream;
    }

    /// <summary>The barcode settings past the barcode library's licence check (they keep the licence object they made).</summary>
    internal static StampBarcodeSettings BehindTheBarcodeLicence(StampBarcodeSettings settings)
    {
        typeof(StampBarcodeSettings).GetField("_license", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(settings, new Aspose.BarCode.License());
        return settings;
    }

    // An image stamp and a barcode stamp in the project's image-processing stack, written with the project's
    // operations and read back through the factories.
    /// <summary>The operations as the project writes them, read back.</summary>
    internal static SettingsCollection WrittenAndReadBack(SettingsCollection operations)
    {
        var text = new StringWriter();
        using (var xml = XmlWriter.Create(text, IPSxCore.Extensions.Xml.Settings))
            operations.Write(xml);
        var read = new SettingsCollection("Operations", null);
        using (var xml = XmlReader.Create(new StringReader(text.ToString())))
        {
            xml.MoveToContent();
            read.Read(xml);
        }
        return read;
    }

    [Fact]
    public void StampSettingsAreWrittenAndReadBackThroughTheFactories()
    {
        string logo = Logo();
        var operations = new SettingsCollection("Operations", null);
        var stamps = ((OperationStackSettings)operations.AddPlugin("ImageProcessing", Guid.NewGuid())).Stack;
        var image = (StampImageSettings)stamps.Add("StampImage").Settings;
        image.X = 40;
        image.Y = 25;
        image.SetImage(logo);
        var barcode = (StampBarcodeSettings)stamps.Add("StampBarcode").Settings;
        barcode.Type = Symbology.QR;
        barcode.Value.Expression = "Document.Name";
        barcode.Width = 3;
        barcode.TextPositionAsInteger = 1;
        barcode.Resolution = 200;

        var read = WrittenAndReadBack(operations);

        var readStamps = Assert.IsType<OperationStackSettings>(Assert.Single(read)).Stack.Elements;
        var readImage = Assert.IsType<StampImageSettings>(readStamps[0].Settings);
        Assert.Equal((image.Guid, 40, 25), (readImage.Guid, readImage.X, readImage.Y));
        Assert.Equal(File.ReadAllBytes(logo), File.ReadAllBytes(Path.Combine(_dir, readImage.Image)));
        var readBarcode = Assert.IsType<StampBarcodeSettings>(readStamps[1].Settings);
        Assert.Equal((Symbology.QR, "Document.Name", 3f, -1f, 1, 200u),
            (readBarcode.Type, readBarcode.Value.Expression, readBarcode.Width, readBarcode.Height, readBarcode.TextPositionAsInteger, readBarcode.Resolution));
    }

    // The stack (found by its category, as the previews look for it) draws the image stamp and the barcode of the
    // stream's values at their places on the page.
    [Fact]
    public void TheStackDrawsItsStampsWhereSetOnThePage()
    {
        var stack = (OperationStackSettings)PluginManager.CreateSettings("ImageProcessing");
        Assert.Equal("ImageProcessing", stack.Factory.Category);
        var image = (StampImageSettings)stack.Stack.Add("StampImage").Settings;
        image.X = 40;
        image.Y = 25;
        image.SetImage(Logo());
        var barcode = BehindTheBarcodeLicence((StampBarcodeSettings)stack.Stack.Add("StampBarcode").Settings);
        barcode.Type = Symbology.QR;
        barcode.Value.Expression = "Document.Name";
        barcode.X = 100;
        barcode.Y = 20;
        var global = new GlobalContext();
        global.Variables["Document.Name"] = "D1";
        var page = Side("page.png", false, new Node(new Page("P1")));

        Run(stack, page, global);

        barcode.Context = global;
        using (var code = (Bitmap)barcode.Bitmap.Clone())
        using (var stamped = new Bitmap(page.PathOnDisk))
        {
            int x = Math.Min(code.Width, 100) / 2;
            Assert.Equal((Color.Red.ToArgb(), Color.White.ToArgb()), (stamped.GetPixel(45, 30).ToArgb(), stamped.GetPixel(45, 50).ToArgb()));
            Assert.Contains(Enumerable.Range(0, code.Height), y => code.GetPixel(x, y).GetBrightness() < 0.5f);
            Assert.All(Enumerable.Range(0, Math.Min(code.Height, 80)), y => Assert.Equal(code.GetPixel(x, y).ToArgb(), stamped.GetPixel(100 + x, 20 + y).ToArgb()));
        }
    }

    // A preview (StoreImage off) leaves the page as it is: the stamped image is the stream's engine image.
    [Fact]
    public void APreviewStampsTheEngineImageAndLeavesThePage()
    {
        var stack = (OperationStackSettings)PluginManager.CreateSettings("ImageProcessing");
        ((StampImageSettings)stack.Stack.Add("StampImage").Settings).SetImage(Logo());
        stack.StoreImage = false;
        var page = Side("page.png", false, new Node(new Page("P1")));
        byte[] before = File.ReadAllBytes(page.PathOnDisk);
        string shown = Path.Combine(_dir, "shown.tif");

        Run(stack, page, null, page.IdrsImage).IdrsImage.SaveExternal(shown);

        Assert.Equal(before, File.ReadAllBytes(page.PathOnDisk));
        using (var bitmap = new Bitmap(shown))
            Assert.Equal((Color.Red.ToArgb(), Color.White.ToArgb()), (bitmap.GetPixel(15, 15).ToArgb(), bitmap.GetPixel(25, 25).ToArgb()));
    }

    // The window's line-removal entries: the first flag is vertical, the second horizontal (047 MainWindow.ImageOperationsAndItems.cs:89-98).
    [Fact]
    public void AddLineRemovalTakesTheVerticalFlagFirst()
    {
        var stack = (OperationStackSettings)PluginManager.CreateSettings("ImageProcessing");

        stack.AddLineRemoval(true, false);

        var settings = stack.Stack.Elements.Single().Settings;
        Assert.Equal(("True", "False"), (settings.GetOption("Vertical"), settings.GetOption("Horizontal")));
    }

    // Each zone's reading goes into the stream's "Image.<zone>" variables and into the batch's field whose formula
    // names the zone (the SDK stand-in recognises no text: the reading is empty).
    [Fact]
    public void ExtractDataReadsEachZoneIntoTheFieldNamingIt()
    {
        var extract = (ExtractSettings)PluginManager.CreateSettings("ExtractData");
        extract.Zones.Add(new Zone("Total", ZoneTypes.Normal, new IpsRect(10, 10, 60, 90)));
        var type = new IndexingType(ItemType.Batch, "Batch");
        type.Fields.Add(new FieldDescriptor("Total") { Formula = new IPSxCore.Expression.StringExpression("\"[\" + Image.Total + \"]\"") });
        type.Fields.Add(new FieldDescriptor("Other") { Formula = new IPSxCore.Expression.StringExpression("\"x\"") });
        var batch = new Batch("B1") { IndexingType = type };
        var global = new GlobalContext();
        global.Variables["Image.Total"] = "before";

        Run(extract, Side("p1.png", true, batch.Node.Add(new Page("P1"), ItemType.Page, "P1")), global);

        Assert.Equal(("", "before"), (global.Variables["Image.Total"], global.Variables["Image.Total.LastValue"]));
        Assert.Equal("[]", batch["Total"].Value);
        Assert.False(batch["Other"].HasValue);
    }

    // An image without ink is blank; its page is blank only when each of its sides is.
    [Fact]
    public void ExtractBlankFlagsTheImageAndItsPageByTheirInk()
    {
        var blank = PluginManager.CreateSettings("ExtractBlank");
        var sheet = new Node(new Page("P1"));
        var front = Side("front.png", false, sheet);
        var rear = Side("rear.png", true, sheet);
        var both = new Node(new Page("P2"));
        Side("front2.png", false, both);

        var variables = Run(blank, front).Global.Variables;
        Assert.Equal((true, false), ((bool)variables["Image.IsBlank"], (bool)variables["Page.IsBlank"]));
        variables = Run(blank, Side("rear2.png", false, both)).Global.Variables;
        Assert.Equal((true, true), ((bool)variables["Image.IsBlank"], (bool)variables["Page.IsBlank"]));
        variables = Run(blank, rear).Global.Variables;
        Assert.Equal((false, false), ((bool)variables["Image.IsBlank"], (bool)variables["Page.IsBlank"]));
        var saved = new StringWriter();
        using (var xml = XmlWriter.Create(saved, IPSxCore.Extensions.Xml.Settings))
            blank.WriteSettings(xml);
        Assert.DoesNotContain("maxInk", saved.ToString());
    }

    [Fact]
    public void EveryTwoDimensionalTypeHasAnEncoder()
    {
        var twoD = Enum.GetValues(typeof(Symbology)).Cast<Symbology>().Where(s => BarcodeTypeHelper.GetDimension(s) == 2);

        Assert.All(twoD, s => Assert.True(BarcodeTypeHelper.Symbology.ContainsKey(s), s.ToString()));
    }

    // What the designer's "add operation" page and its blank-page and separator wizards make by name (010
    // AddOperationPageControl, AutoLearningBlankPageControl, addseparationbasedonpagetypecontrol), written as steps
    // and read back.
    [Fact]
    public void TheDesignersPageOperationsAreMadeByNameAndKept()
    {
        Assert.True(PluginManager.Load("DraneTia.Operation.dll"));
        var flow = new CyvaTixApi.DataFlow("operations");
        foreach (var name in new[] { "SwapFrontRear", "ReorderPage", "SetVariable", "Delete", "Delete" })
            flow.AddPlugin(PluginManager.GetFactory(name).CreateSettings());
        var operations = flow.Steps;
        Assert.True(operations[1].SetOption("mode", "PickUp"));
        Assert.True(operations[2].SetOption("variable", "Client") && operations[2].SetOption("expression", "Input.Folder"));
        Assert.True(operations[3].SetOption("condition", "Page.IsBlank") && operations[3].SetOption("page", "true"));
        Assert.True(operations[4].SetOption("page", "false"));
        string file = Path.GetTempFileName();
        flow.SaveSettings(file);
        Assert.True(flow.LoadSettings(file));
        File.Delete(file);

        Assert.Equal("SwapFrontRear", operations[0].Name);
        Assert.Equal(ReorderAutoModeEnum.PickUp, Assert.IsType<ReorderSettings>(operations[1]).Mode);
        var setVariable = Assert.IsType<SetVariableSettings>(operations[2]);
        Assert.Equal(("Client", "Input.Folder"), (setVariable.VariableName, setVariable.Expression.Expression));
        Assert.Equal("Client", Assert.Single(setVariable.Variables).FullName);
        var blank = (DeleteSettings)Assert.IsType<DeleteSettings>(operations[3]).Clone();
        Assert.Equal((true, "Page.IsBlank"), (blank.Page, blank.Expression.Expression));
        Assert.Equal((false, ""), (((DeleteSettings)operations[4]).Page, ((DeleteSettings)operations[4]).Expression.Expression));
    }

    // The blank-image delete (page "false") takes out only the side its expression selects; the page stays.
    [Fact]
    public void DeletingAnImageLeavesItsPage()
    {
        Assert.True(PluginManager.Load("DraneTia.Operation.dll"));
        var delete = PluginManager.CreateSettings("Delete");
        delete.SetOption("expression", "Image.IsBlank");
        delete.SetOption("page", "false");
        var document = new Node(new Document("D1"));
        var page = document.Add(new Page("P1"), ItemType.Page, "P1");
        var front = page.Add(new Node(new IPSxCore.Image { Name = "front" }));
        var rear = page.Add(new Node(new IPSxCore.Image { Name = "rear" }));
        var plugin = PluginManager.GetPlugin(delete.Factory);
        var context = plugin.Begin(delete);
        context.Stream = new StreamContext(new GlobalContext()) { Node = page };
        context.Stream.Global.Image = (IPSxCore.Image)rear.Item;
        context.Stream.Global.Variables["Image.IsBlank"] = true;

        plugin.Run(context);
        Assert.Equal(new[] { front }, page.Children);
        Assert.Same(document, page.RealParent);
    }

    // An export flow as 023 builds it (the stored batch read again, an output type's operations, its format and its
    // destination): the copy destination's folder expression takes the value a SetVariable before it set.
    [Fact]
    public void ASetVariablesValueReachesTheDestinationsFolderName()
    {
        string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dranetia-operation-" + Guid.NewGuid().ToString("N"))).FullName;
        try
        {
            foreach (var plugins in new[] { "DraneTia.Operation.dll", "DraneTia.Input.dll", "DraneTia.Output.dll" })
                Assert.True(PluginManager.Load(plugins));
            var batch = Folder.Create(null, ItemType.Batch, false);
            batch.Add(Folder.Create(batch, ItemType.Document, true)).Add(new Page("P1"), ItemType.Page, "P1")
                .Add(new Node(new IPSxCore.Image(IPSxConsoleTests.Picture(Path.Combine(dir, "p1.tif")))));
            var setVariable = PluginManager.CreateSettings("SetVariable");
            setVariable.SetOption("variable", "Client");
            setVariable.SetOption("expression", "\"AC\" + \"ME\"");
            var format = PluginManager.CreateSettings("OutputImageFile");
            format.SetOption("output", Path.Combine(dir, "out"));
            format.SetOption("format", "tif");
            var copy = (ConnectorCopyFileSettings)PluginManager.CreateSettings("ConnectorCopyFile");
            copy.Filepath = new IPSxCore.Expression.StringExpression("\"" + dir + "/\" + Client");
            var flow = new CyvaTixApi.DataFlow(PluginManager.CreateSettings("InputStorage")) { IsExportation = true };
            foreach (var step in new[] { setVariable, format, copy })
                flow.Steps.Add(step);

            Assert.True(flow.Begin(null));
            flow.Prepare(batch, null, null, false, false, CyvaTixApi.ScanOperation.Normal);
            while (flow.IsScanning)
                flow.RunOnce();
            flow.End();
            flow.Free();

            string written = Path.GetFileName(Directory.GetFiles(Path.Combine(dir, "out")).Single(f => f.EndsWith(".tif")));
            Assert.Contains(written, Directory.GetFiles(Path.Combine(dir, "ACME")).Select(Path.GetFileName));
        }
        finally
        {
            Directory.Delete(dir, true);
        }
    }
}
