// Stands in for the scanner bridge's library DraneTia.Input.Scan.dll, which drives the scanners
// (TWAIN, ISIS). A scanner here is a folder: its image files are the sheets in its feeder, taken
// in name order and moved out as they are scanned. The scanners found are the folders under
// "Scanners" beside this library; a scanner may also be named by its folder's path.
using System;
using System.IO;
using System.Linq;

namespace DraneTia.Input.Scan
{
    public static class Scanner
    {
        private static readonly string[] ImageExtensions = { ".tif", ".tiff", ".jpg", ".jpeg", ".png", ".bmp" };
        private static string feeder;

        private static string ScannersDir => Path.Combine(Path.GetDirectoryName(typeof(Scanner).Assembly.Location), "Scanners");

        public static string[] GetSources() =>
            Directory.Exists(ScannersDir) ? Directory.GetDirectories(ScannersDir).Select(Path.GetFileName).ToArray() : new string[0];

        public static void Open(string source)
        {
            feeder = Directory.Exists(source) ? source : Path.Combine(ScannersDir, source);
            if (!Directory.Exists(feeder))
                throw new IOException("Scanner not found: " + source);
        }

        /// <summary>Scans the next sheet into dir: the path of its image, null when the feeder is empty.</summary>
        public static string ScanPage(string dir)
        {
            var sheet = Directory.GetFiles(feeder).Where(f => ImageExtensions.Contains(Path.GetExtension(f).ToLowerInvariant()))
                .OrderBy(f => f, StringComparer.OrdinalIgnoreCase).FirstOrDefault();
            if (sheet == null)
                return null;
            var image = Path.Combine(dir, Guid.NewGuid().ToString("N") + Path.GetExtension(sheet));
            File.Move(sheet, image);
            return image;
        }

        public static void Close() => feeder = null;

        /// <summary>No window message is a driver's here (IntPtr.Zero would say it was).</summary>
        public static IntPtr ProcessMessage(ushort msg) => (IntPtr)1;
    }
}
