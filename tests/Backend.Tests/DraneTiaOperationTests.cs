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
}
