using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using IDRSNET;

namespace IPSxCore
{
    /// <summary>The OCR engine instance the whole process shares.</summary>
    public static class Idrs
    {
        private static CIDRS instance;

        public static CIDRS Instance => instance ?? (instance = new CIDRS());

        /// <summary>Drops the shared instance: the next use makes a new one (a project being opened starts afresh).</summary>
        public static void Reset() => instance = null;
    }

    /// <summary>Turns a page image into black and white (SystemVariables.BinarizationThreshold, 0..255).</summary>
    public static class Binarize
    {
        public static void DoBinarize(ref CImage target, CImage source)
        {
            var io = new CImageIO(Idrs.Instance);
            string input = Path.GetTempFileName(), output = Path.GetTempFileName();
            try
            {
                io.SaveImage(source, input, IDRSNET.ImageFormat.Bmp);
                int threshold = SystemVariables.BinarizationThreshold > 0 ? SystemVariables.BinarizationThreshold : 128;
                using (var bitmap = new Bitmap(input))
                using (var bitonal = new Bitmap(bitmap.Width, bitmap.Height, PixelFormat.Format1bppIndexed))
                {
                    // A bitmap read back under Mono may name no resolution (0), which SetResolution refuses.
                if (bitmap.HorizontalResolution > 0 && bitmap.VerticalResolution > 0)
                    bitonal.SetResolution(bitmap.HorizontalResolution, bitmap.VerticalResolution);
                    var data = bitonal.LockBits(new Rectangle(0, 0, bitonal.Width, bitonal.Height), ImageLockMode.WriteOnly, PixelFormat.Format1bppIndexed);
                    var row = new byte[data.Stride];
                    for (int y = 0; y < bitmap.Height; y++)
                    {
                        System.Array.Clear(row, 0, row.Length);
                        for (int x = 0; x < bitmap.Width; x++)
                        {
                            var c = bitmap.GetPixel(x, y);
                            if ((c.R * 299 + c.G * 587 + c.B * 114) / 1000 >= threshold)
                                row[x >> 3] |= (byte)(0x80 >> (x & 7));
                        }
                        System.Runtime.InteropServices.Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, row.Length);
                    }
                    bitonal.UnlockBits(data);
                    bitonal.Save(output, System.Drawing.Imaging.ImageFormat.Bmp);
                }
                target?.Dispose();
                target = io.LoadImage(output);
            }
            finally
            {
                FileIO.TryDelete(input);
                FileIO.TryDelete(output);
            }
        }
    }

    public partial class Image
    {
        /// <summary>True when the page image is on disk, where the OCR engine reads it from.</summary>
        public bool HasIdrsImage => PathOnDisk != null && File.Exists(PathOnDisk);

        /// <summary>The page image as the OCR engine's image (read from disk), null when there is none.</summary>
        public CImage IdrsImage => HasIdrsImage ? new CImageIO(Idrs.Instance).LoadImage(PathOnDisk) : null;
    }
}
