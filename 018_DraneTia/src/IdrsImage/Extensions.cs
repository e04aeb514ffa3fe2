using System.IO;
using BitMiracle.LibTiff.Classic;
using IPSxCore;

namespace IdrsImage
{
    /// <summary>Saving the pages as image files.</summary>
    public static class Extensions
    {
        /// <summary>
        /// Saves the page by the file's extension (tif, jpg, png, bmp) through the page writer (Image.SaveExternalCopy) at its
        /// depth, at dpi (its own when 0); a TIFF that exists gets the page as a new page. compression is the TIFF compression
        /// code, quality the JPEG quality 0..100.
        /// </summary>
        public static void Save(this IPSxCore.Image image, string path, uint compression, uint quality, uint dpi)
        {
            bool append = File.Exists(path) && Path.GetExtension(path).ToLowerInvariant().StartsWith(".tif");
            string single = append ? Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".tif") : path;
            if (!image.SaveExternalCopy(single, -1, compression, quality, dpi, dpi))
                throw new IOException("Cannot write " + path);
            if (!append)
                return;
            AppendPage(single, path);
            FileIO.TryDelete(single);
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
