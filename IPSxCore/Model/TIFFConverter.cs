using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using BitMiracle.LibTiff.Classic;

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

        /// <summary>The tags of a page that describe its pixels, copied with them.</summary>
        private static readonly TiffTag[] PageTags =
        {
            TiffTag.IMAGEWIDTH, TiffTag.IMAGELENGTH, TiffTag.BITSPERSAMPLE, TiffTag.SAMPLESPERPIXEL, TiffTag.COMPRESSION,
            TiffTag.PHOTOMETRIC, TiffTag.FILLORDER, TiffTag.ORIENTATION, TiffTag.PLANARCONFIG, TiffTag.ROWSPERSTRIP,
            TiffTag.TILEWIDTH, TiffTag.TILELENGTH, TiffTag.XRESOLUTION, TiffTag.YRESOLUTION, TiffTag.RESOLUTIONUNIT,
            TiffTag.T4OPTIONS, TiffTag.T6OPTIONS, TiffTag.PREDICTOR, TiffTag.COLORMAP, TiffTag.EXTRASAMPLES,
            TiffTag.SAMPLEFORMAT, TiffTag.JPEGTABLES, TiffTag.YCBCRSUBSAMPLING, TiffTag.REFERENCEBLACKWHITE,
        };

        /// <summary>
        /// Writes each allowed page of Filename to prefix + page + ".tif", its pixels as they are
        /// (depth and compression kept).
        /// </summary>
        public void ConvertTIFF(int pageCount, string prefix)
        {
            using (var source = Tiff.Open(Filename, "r"))
            {
                for (var page = 1; page <= pageCount; page++)
                {
                    if (!IsPageAllowed(pageCount, page)) continue;
                    source.SetDirectory((short)(page - 1));
                    using (var target = Tiff.Open(prefix + page + ".tif", "w"))
                    {
                        foreach (var tag in PageTags)
                        {
                            var value = source.GetField(tag);
                            if (value != null)
                                target.SetField(tag, value.Select(v => v.Value).ToArray());
                        }
                        bool tiled = source.IsTiled();
                        for (int part = 0; part < (tiled ? source.NumberOfTiles() : source.NumberOfStrips()); part++)
                        {
                            var data = new byte[tiled ? source.RawTileSize(part) : source.RawStripSize(part)];
                            if (tiled)
                                target.WriteRawTile(part, data, source.ReadRawTile(part, data, 0, data.Length));
                            else
                                target.WriteRawStrip(part, data, source.ReadRawStrip(part, data, 0, data.Length));
                        }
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
