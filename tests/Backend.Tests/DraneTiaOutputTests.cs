using System.IO;
using BitMiracle.LibTiff.Classic;
using IDRSNET;
using IdrsImage;
using Xunit;

public class DraneTiaOutputTests
{
    [Fact]
    public void ImagesOfOneDocument_GoIntoOneMultipageTiff()
    {
        string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".tif");
        var idrs = new CIDRS();
        using (var first = new CImage(idrs, 80, 60, ColorMode.Binary, 300))
        using (var second = new CImage(idrs, 80, 60, ColorMode.Binary, 300))
        {
            first.Save(path, 0, (uint)IdrsImage.TiffCompression.G4, 75);
            second.Save(path, 0, (uint)IdrsImage.TiffCompression.G4, 75);
        }
        using (Tiff tiff = Tiff.Open(path, "r"))
        {
            Assert.Equal(2, tiff.NumberOfDirectories());
        }
        File.Delete(path);
    }
}
