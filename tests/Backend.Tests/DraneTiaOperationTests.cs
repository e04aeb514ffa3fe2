using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using DraneTia;
using IPSxCore;
using IPSxCore.Barcodes;
using Xunit;

/// <summary>
/// 013 (DraneTia.Operation): the stamp settings as PluginManager loads them (the stack executor that burns them
/// into pages exists nowhere); the barcode type table.
/// </summary>
public class DraneTiaOperationTests
{
    // An image stamp and a barcode stamp written into a project's operations and read back through the factories.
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
            var stamps = new SettingsCollection("Operations", null);
            var image = (StampImageSettings)stamps.AddPlugin("StampImage", Guid.NewGuid());
            image.X = 40;
            image.Y = 25;
            image.SetImage(logo);
            var barcode = (StampBarcodeSettings)stamps.AddPlugin("StampBarcode", Guid.NewGuid());
            barcode.Type = Symbology.QR;
            barcode.Value.Expression = "Document.Name";
            barcode.Width = 3;
            barcode.TextPositionAsInteger = 1;
            barcode.Resolution = 200;

            var text = new StringWriter();
            using (var xml = XmlWriter.Create(text, IPSxCore.Extensions.Xml.Settings))
                stamps.Write(xml);
            var read = new SettingsCollection("Operations", null);
            using (var xml = XmlReader.Create(new StringReader(text.ToString())))
            {
                xml.MoveToContent();
                read.Read(xml);
            }

            var readImage = Assert.IsType<StampImageSettings>(read[0]);
            Assert.Equal((image.Guid, 40, 25), (readImage.Guid, readImage.X, readImage.Y));
            Assert.Equal(File.ReadAllBytes(logo), File.ReadAllBytes(Path.Combine(dir, readImage.Image)));
            var readBarcode = Assert.IsType<StampBarcodeSettings>(read[1]);
            Assert.Equal((Symbology.QR, "Document.Name", 3f, -1f, 1, 200u),
                (readBarcode.Type, readBarcode.Value.Expression, readBarcode.Width, readBarcode.Height, readBarcode.TextPositionAsInteger, readBarcode.Resolution));
        }
        finally
        {
            SystemVariables.ProjectDirectory = null;
            Directory.Delete(dir, true);
        }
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
            copy.SetOption("imageMode", "True");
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
