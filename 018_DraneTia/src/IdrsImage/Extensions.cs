using System.Drawing;
using System.IO;
using BitMiracle.LibTiff.Classic;
using IDRSNET;
using IPSxCore;

namespace IdrsImage
{
    /// <summary>Saving the OCR engine's images as image files.</summary>
    public static class Extensions
    {
        /// <summary>
        /// Saves the image by the file's extension (tif, jpg, png, bmp); a TIFF that exists gets the
        /// image as a new page. compression is the TIFF compression code (4: CCITT G4, others LZW),
        /// quality the JPEG quality 0..100.
        /// </summary>
        public static void Save(this CImage image, string path, int page, uint compression, uint quality)
        {
            var io = new CImageIO(Idrs.Instance);
            switch (Path.GetExtension(path).ToLowerInvariant())
            {
                case ".jpg":
                case ".jpeg":
                    io.JpegSaveOptions.CompressionQuality = (CompressionQuality)(1 + quality * 8 / 100);
                    io.SaveImage(image, path, IDRSNET.ImageFormat.Jpeg);
                    break;
                case ".bmp":
                    io.SaveImage(image, path, IDRSNET.ImageFormat.Bmp);
                    break;
                case ".png":
                    string bmp = Path.GetTempFileName();
                    io.SaveImage(image, bmp, IDRSNET.ImageFormat.Bmp);
                    using (var bitmap = new Bitmap(new MemoryStream(File.ReadAllBytes(bmp))))
                        bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);
                    FileIO.TryDelete(bmp);
                    break;
                default:
                    var tiffCompression = compression == (uint)TiffCompression.G4 ? IDRSNET.TiffCompression.CcittG4 : IDRSNET.TiffCompression.Lzw;
                    io.TiffSaveOptions = new CImageSaveOptionsTiff { ColorCompression = tiffCompression, BitonalCompression = tiffCompression };
                    if (!File.Exists(path))
                    {
                        io.SaveImage(image, path, IDRSNET.ImageFormat.Tiff);
                        break;
                    }
                    string single = Path.GetTempFileName();
                    io.SaveImage(image, single, IDRSNET.ImageFormat.Tiff);
                    AppendPage(single, path);
                    FileIO.TryDelete(single);
                    break;
            }
        }

        /// <summary>Adds the first page of the TIFF source at the end of the TIFF target.</summary>
        private static void AppendPage(string source, string target)
        {
            using (Tiff input = Tiff.Open(source, "r"))
            using (Tiff output = Tiff.Open(target, "a"))
            {
                foreach (var tag in new[] { TiffTag.IMAGEWIDTH, TiffTag.IMAGELENGTH, TiffTag.BITSPERSAMPLE, TiffTag.SAMPLESPERPIXEL,
                    TiffTag.PHOTOMETRIC, TiffTag.COMPRESSION, TiffTag.PLANARCONFIG, TiffTag.ROWSPERSTRIP, TiffTag.XRESOLUTION,
                    TiffTag.YRESOLUTION, TiffTag.RESOLUTIONUNIT, TiffTag.FILLORDER })
                {
                    FieldValue[] value = input.GetField(tag);
                    if (value != null)
                        output.SetField(tag, value[0].Value);
                }
                var buffer = new byte[input.ScanlineSize()];
                int height = input.GetField(TiffTag.IMAGELENGTH)[0].ToInt();
                for (int row = 0; row < height; row++)
                {
                    input.ReadScanline(buffer, row);
                    output.WriteScanline(buffer, row);
                }
                output.WriteDirectory();
            }
        }
    }
}
