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
public class DraneTiaOperationTests
{
    // An image stamp and a barcode stamp in the project's image-processing stack, written with the project's
    // operations and read back through the factories.
    [Fact]
    public void StampSettingsAreWrittenAndReadBackThroughTheFactories()
    {
        string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dranetia-operation-" + Guid.NewGuid().ToString("N"))).FullName;
        SystemVariables.ProjectDirectory = dir;
        try
        {
            Assert.True(PluginManager.Load("DraneTia.Operation.dll"));
            string logo = Path.Combine(dir, "logo.png");
            using (var bitmap = new Bitmap(10, 10))
                bitmap.Save(logo);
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

            var text = new StringWriter();
            using (var xml = XmlWriter.Create(text, IPSxCore.Extensions.Xml.Settings))
                operations.Write(xml);
            var read = new SettingsCollection("Operations", null);
            using (var xml = XmlReader.Create(new StringReader(text.ToString())))
            {
                xml.MoveToContent();
                read.Read(xml);
            }

            var readStamps = Assert.IsType<OperationStackSettings>(Assert.Single(read)).Stack.Elements;
            var readImage = Assert.IsType<StampImageSettings>(readStamps[0].Settings);
            Assert.Equal((image.Guid, 40, 25), (readImage.Guid, readImage.X, readImage.Y));
            Assert.Equal(File.ReadAllBytes(logo), File.ReadAllBytes(Path.Combine(dir, readImage.Image)));
            var readBarcode = Assert.IsType<StampBarcodeSettings>(readStamps[1].Settings);
            Assert.Equal((Symbology.QR, "Document.Name", 3f, -1f, 1, 200u),
                (readBarcode.Type, readBarcode.Value.Expression, readBarcode.Width, readBarcode.Height, readBarcode.TextPositionAsInteger, readBarcode.Resolution));
        }
        finally
        {
            SystemVariables.ProjectDirectory = null;
            Directory.Delete(dir, true);
        }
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

    // The stack (found by its category, as the previews look for it) draws the image stamp and the barcode of the
    // stream's values at their places on the page.
    [Fact]
    public void TheStackDrawsItsStampsWhereSetOnThePage()
    {
        string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dranetia-operation-" + Guid.NewGuid().ToString("N"))).FullName;
        SystemVariables.ProjectDirectory = dir;
        try
        {
            Assert.True(PluginManager.Load("DraneTia.Operation.dll"));
            string logo = Path.Combine(dir, "logo.png"), file = Path.Combine(dir, "page.png");
            using (var bitmap = new Bitmap(10, 10))
            {
                using (var graphics = Graphics.FromImage(bitmap))
                    graphics.Clear(Color.Red);
                bitmap.Save(logo);
            }
            using (var bitmap = new Bitmap(300, 200))
            {
                using (var graphics = Graphics.FromImage(bitmap))
                    graphics.Clear(Color.White);
                bitmap.Save(file);
            }
            var stack = (OperationStackSettings)PluginManager.CreateSettings("ImageProcessing");
            Assert.Equal("ImageProcessing", stack.Factory.Category);
            var image = (StampImageSettings)stack.Stack.Add("StampImage").Settings;
            image.X = 40;
            image.Y = 25;
            image.SetImage(logo);
            var barcode = BehindTheBarcodeLicence((StampBarcodeSettings)stack.Stack.Add("StampBarcode").Settings);
            barcode.Type = Symbology.QR;
            barcode.Value.Expression = "Document.Name";
            barcode.X = 100;
            barcode.Y = 60;
            var global = new GlobalContext();
            global.Variables["Document.Name"] = "D1";

            Run(stack, new IPSxCore.Image(file), global);

            barcode.Context = global;
            using (var code = (Bitmap)barcode.Bitmap.Clone())
            using (var page = new Bitmap(file))
            {
                Assert.Equal(Color.Red.ToArgb(), page.GetPixel(45, 30).ToArgb());
                Assert.Equal(Color.White.ToArgb(), page.GetPixel(45, 50).ToArgb());
                Assert.Contains(Enumerable.Range(0, code.Height), y => code.GetPixel(code.Width / 2, y).GetBrightness() < 0.5f);
                Assert.All(Enumerable.Range(0, Math.Min(code.Height, 140)), y => Assert.Equal(code.GetPixel(code.Width / 2, y).ToArgb(), page.GetPixel(100 + code.Width / 2, 60 + y).ToArgb()));
            }
        }
        finally
        {
            SystemVariables.ProjectDirectory = null;
            Directory.Delete(dir, true);
        }
    }

    // A preview (StoreImage off) leaves the page as it is: the stamped image is the stream's engine image.
    [Fact]
    public void APreviewStampsTheEngineImageAndLeavesThePage()
    {
        string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dranetia-operation-" + Guid.NewGuid().ToString("N"))).FullName;
        SystemVariables.ProjectDirectory = dir;
        try
        {
            Assert.True(PluginManager.Load("DraneTia.Operation.dll"));
            string logo = Path.Combine(dir, "logo.png"), shown = Path.Combine(dir, "shown.tif");
            using (var bitmap = new Bitmap(10, 10))
            {
                using (var graphics = Graphics.FromImage(bitmap))
                    graphics.Clear(Color.Red);
                bitmap.Save(logo);
            }
            var stack = (OperationStackSettings)PluginManager.CreateSettings("ImageProcessing");
            ((StampImageSettings)stack.Stack.Add("StampImage").Settings).SetImage(logo);
            stack.StoreImage = false;
            var page = Side(Path.Combine(dir, "page.png"), false, new Node(new Page("P1")));
            byte[] before = File.ReadAllBytes(page.PathOnDisk);

            Run(stack, page, null, page.IdrsImage).IdrsImage.SaveExternal(shown);

            Assert.Equal(before, File.ReadAllBytes(page.PathOnDisk));
            using (var bitmap = new Bitmap(shown))
                Assert.Equal((Color.Red.ToArgb(), Color.White.ToArgb()), (bitmap.GetPixel(15, 15).ToArgb(), bitmap.GetPixel(25, 25).ToArgb()));
        }
        finally
        {
            SystemVariables.ProjectDirectory = null;
            Directory.Delete(dir, true);
        }
    }

    // The window's line-removal entries: the first flag is vertical, the second horizontal (047 MainWindow.5.cs:89-98).
    [Fact]
    public void AddLineRemovalTakesTheVerticalFlagFirst()
    {
        Assert.True(PluginManager.Load("DraneTia.Operation.dll"));
        PluginManager.AddFactory(new LineRemovalFactory(), null, true);
        var stack = (OperationStackSettings)PluginManager.CreateSettings("ImageProcessing");

        stack.AddLineRemoval(true, false);

        var options = ((OptionsSettings)stack.Stack.Elements.Single().Settings).Options;
        Assert.Equal(("True", "False"), (options["Vertical"], options["Horizontal"]));
    }

    private class OptionsSettings : Settings
    {
        public OptionsSettings(PluginFactory factory) : base(factory) { }
        public System.Collections.Generic.Dictionary<string, string> Options { get; } = new System.Collections.Generic.Dictionary<string, string>();
        public override bool SetOption(string name, string value) { Options[name] = value; return true; }
    }

    private class LineRemovalFactory : PluginFactory
    {
        public LineRemovalFactory() => Description = new PluginDescription("ImageProcessing", "LineRemoval", "", 1);
        public override Plugin CreateInstance(IService service) => null;
        public override Settings CreateSettings() => new OptionsSettings(this);
        public override System.Windows.Controls.Control CreateUserInterface(Settings settings, object parameter = null) => null;
    }

    /// <summary>A page of the image (white, with a black band when inked) on its own page node.</summary>
    private static IPSxCore.Image Side(string file, bool inked, Node page)
    {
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

    // Each zone's reading goes into the stream's "Image.<zone>" variables and into the batch's field whose formula
    // names the zone (the SDK stand-in recognises no text: the reading is empty).
    [Fact]
    public void ExtractDataReadsEachZoneIntoTheFieldNamingIt()
    {
        string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dranetia-operation-" + Guid.NewGuid().ToString("N"))).FullName;
        try
        {
            Assert.True(PluginManager.Load("DraneTia.Operation.dll"));
            var extract = (ExtractSettings)PluginManager.CreateSettings("ExtractData");
            extract.Zones.Add(new Zone("Total", ZoneTypes.Normal, new IpsRect(10, 10, 60, 90)));
            var type = new IndexingType(ItemType.Batch, "Batch");
            type.Fields.Add(new FieldDescriptor("Total") { Formula = new IPSxCore.Expression.StringExpression("\"[\" + Image.Total + \"]\"") });
            type.Fields.Add(new FieldDescriptor("Other") { Formula = new IPSxCore.Expression.StringExpression("\"x\"") });
            var batch = new Batch("B1") { IndexingType = type };
            var page = batch.Node.Add(new Page("P1"), ItemType.Page, "P1");
            var global = new GlobalContext();
            global.Variables["Image.Total"] = "before";

            Run(extract, Side(Path.Combine(dir, "p1.png"), true, page), global);

            Assert.Equal(("", "before"), (global.Variables["Image.Total"], global.Variables["Image.Total.LastValue"]));
            Assert.Equal("[]", batch["Total"].Value);
            Assert.False(batch["Other"].HasValue);
        }
        finally
        {
            Directory.Delete(dir, true);
        }
    }

    // An image without ink is blank; its page is blank only when each of its sides is.
    [Fact]
    public void ExtractBlankFlagsTheImageAndItsPageByTheirInk()
    {
        string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dranetia-operation-" + Guid.NewGuid().ToString("N"))).FullName;
        try
        {
            Assert.True(PluginManager.Load("DraneTia.Operation.dll"));
            var blank = PluginManager.CreateSettings("ExtractBlank");
            var sheet = new Node(new Page("P1"));
            var front = Side(Path.Combine(dir, "front.png"), false, sheet);
            Side(Path.Combine(dir, "rear.png"), true, sheet);
            var both = new Node(new Page("P2"));
            Side(Path.Combine(dir, "front2.png"), false, both);

            var variables = Run(blank, front).Global.Variables;
            Assert.Equal((true, false), ((bool)variables["Image.IsBlank"], (bool)variables["Page.IsBlank"]));
            variables = Run(blank, Side(Path.Combine(dir, "rear2.png"), false, both)).Global.Variables;
            Assert.Equal((true, true), ((bool)variables["Image.IsBlank"], (bool)variables["Page.IsBlank"]));
            variables = Run(blank, (IPSxCore.Image)sheet.Children[1].Item).Global.Variables;
            Assert.Equal((false, false), ((bool)variables["Image.IsBlank"], (bool)variables["Page.IsBlank"]));
        }
        finally
        {
            Directory.Delete(dir, true);
        }
    }

    [Fact]
    public void EveryTwoDimensionalTypeHasAnEncoder()
    {
        var twoD = Enum.GetValues(typeof(Symbology)).Cast<Symbology>().Where(s => BarcodeTypeHelper.GetDimension(s) == 2);

        Assert.All(twoD, s => Assert.True(BarcodeTypeHelper.Symbology.ContainsKey(s), s.ToString()));
    }
}
