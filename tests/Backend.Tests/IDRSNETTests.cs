using System.Drawing;
using System.IO;
using IDRSNET;
using Xunit;

public class IDRSNETTests
{
    [Fact]
    public void ImageIO_SavesJpegAtTheQualityItIsGiven()
    {
        string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(dir);
        string source = Path.Combine(dir, "page.png");
        using (var bitmap = new Bitmap(200, 120))
        {
            for (int x = 0; x < bitmap.Width; x++)
                for (int y = 0; y < bitmap.Height; y++)
                    bitmap.SetPixel(x, y, Color.FromArgb((x * 7 + y * 3) % 256, (x * y) % 256, (x + y * 5) % 256));
            bitmap.Save(source, System.Drawing.Imaging.ImageFormat.Png);
        }

        var io = new CImageIO(new CIDRS());
        Assert.Equal(1u, io.GetPageCount(source));
        using (var image = io.LoadImage(source, 0))
        {
            Assert.Equal(ColorMode.RGB, image.ColorMode);
            io.JpegSaveOptions = new CImageSaveOptionsJpeg { CompressionQuality = CompressionQuality.COMPRESSION_QUALITY_MIN };
            io.SaveImage(image, Path.Combine(dir, "min.jpg"), ImageFormat.Jpg);
            io.JpegSaveOptions = new CImageSaveOptionsJpeg { CompressionQuality = CompressionQuality.COMPRESSION_QUALITY_MAX };
            io.SaveImage(image, Path.Combine(dir, "max.jpg"), ImageFormat.Jpg);
        }

        using (var saved = Image.FromFile(Path.Combine(dir, "max.jpg")))
        {
            Assert.Equal(System.Drawing.Imaging.ImageFormat.Jpeg.Guid, saved.RawFormat.Guid);
            Assert.Equal(new Size(200, 120), saved.Size);
        }
        Assert.True(new FileInfo(Path.Combine(dir, "max.jpg")).Length > new FileInfo(Path.Combine(dir, "min.jpg")).Length);
        Assert.Throws<CIDRSException>(() => io.LoadImage(source, 1));
        Directory.Delete(dir, true);
    }

    [Fact]
    public void Setup_RefusesTheLicenceKeyWithCIDRSException()
    {
        var licence = new CIDRSLicense(Module.ImageFile, LicenseType.LicenseType_Filesystem, "any key");
        Assert.Throws<CIDRSException>(() => licence.EnableExtension(Extension.Extension_TiffJpg2000, "any key"));
        var refusal = Assert.Throws<CIDRSException>(() => CIDRSSetup.SetupModule(licence));
        Assert.Equal(IDRS_ERROR.IDRS_ERROR_INVALID_LICENSE, refusal.ErrorCode);
    }
}
