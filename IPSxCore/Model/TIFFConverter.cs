using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace IPSxCore
{
    /// <summary>
    /// Splits a multi-page TIFF into one file per page ("prefix" + page number + ".tif", pages
    /// counted from 1), keeping only the pages the settings allow: first and last pages skipped,
    /// odd or even pages only.
    /// </summary>
    public class TIFFConverter
    {
        public enum Oddness
        {
            Any,
            Odd,
            Even,
        }

        public string Filename { get; set; }

        public Oddness PageOddness { get; set; }

        public int SkippingFirstPages { get; set; }

        public int SkippingLastPages { get; set; }

        /// <summary>The number of pages of Filename; 0 when it can't be read.</summary>
        public int GetPageCount()
        {
            try
            {
                using (var stream = File.OpenRead(Filename))
                using (var image = System.Drawing.Image.FromStream(stream, false, false))
                    return image.GetFrameCount(FrameDimension.Page);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>Whether page (from 1) of a file of pageCount pages is kept.</summary>
        public bool IsPageAllowed(int pageCount, int page)
        {
            if (page <= SkippingFirstPages || page > pageCount - SkippingLastPages) return false;
            switch (PageOddness)
            {
                case Oddness.Odd: return page % 2 == 1;
                case Oddness.Even: return page % 2 == 0;
                default: return true;
            }
        }

        /// <summary>Writes each allowed page of Filename to prefix + page + ".tif".</summary>
        public void ConvertTIFF(int pageCount, string prefix)
        {
            using (var stream = new MemoryStream(File.ReadAllBytes(Filename)))
            using (var image = System.Drawing.Image.FromStream(stream))
            {
                for (var page = 1; page <= pageCount; page++)
                {
                    if (!IsPageAllowed(pageCount, page)) continue;
                    image.SelectActiveFrame(FrameDimension.Page, page - 1);
                    using (var frame = new Bitmap(image))
                    {
                        if (image.HorizontalResolution > 0 && image.VerticalResolution > 0)
                            frame.SetResolution(image.HorizontalResolution, image.VerticalResolution);
                        frame.Save(prefix + page + ".tif", ImageFormat.Tiff);
                    }
                }
            }
        }
    }

    /// <summary>Connects to a network share with the credentials an input folder names.</summary>
    public static class NetworkConnections
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private class NetResource
        {
            public int Scope;
            public int Type = 1; // disk
            public int DisplayType;
            public int Usage;
            public string LocalName;
            public string RemoteName;
            public string Comment;
            public string Provider;
        }

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern int WNetAddConnection2(NetResource resource, string password, string username, int flags);

        /// <summary>
        /// Opens a connection to the share of path (\\server\share...) with login and password;
        /// gives the system's error code (0 when connected). Paths that are not shares, and systems
        /// without Windows networking (where shares are mounted by the system), give 0.
        /// </summary>
        public static int Create(string path, string login, string password)
        {
            if (string.IsNullOrEmpty(path) || !path.StartsWith(@"\\") || Environment.OSVersion.Platform != PlatformID.Win32NT)
                return 0;
            var parts = path.TrimStart('\\').Split('\\');
            if (parts.Length < 2) return 0;
            var share = @"\\" + parts[0] + @"\" + parts[1];
            return WNetAddConnection2(new NetResource { RemoteName = share }, password, login, 0);
        }
    }
}
