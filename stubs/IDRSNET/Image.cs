// Stand-in for the OCR SDK's .NET wrapper (IDRSNET): images and image files. Loading, saving and
// converting are done for real with System.Drawing; formats it cannot read (PDF among them) are
// refused with a CIDRSException.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace IDRSNET
{
    public enum ColorMode
    {
        Binary,
        Grayscale,
        RGB,
        Indexed,
    }

    public enum ImageFormat
    {
        Bmp,
        Tiff,
        Jpeg,
        Jpg = Jpeg,
        JPEG = Jpeg,
        JPEG2000,
        JBIG2,
        Uncompressed,
    }

    /// <summary>Quality steps from smallest file to best image; both sets of names the callers use.</summary>
    public enum CompressionQuality
    {
        COMPRESSION_QUALITY_MIN = 1,
        COMPRESSION_QUALITY_VERYLOW = 2,
        COMPRESSION_QUALITY_LOW = 3,
        COMPRESSION_QUALITY_CVALUE = 4,
        COMPRESSION_QUALITY_MEDIUM = 5,
        COMPRESSION_QUALITY_LVALUE = 6,
        COMPRESSION_QUALITY_HIGH = 7,
        COMPRESSION_QUALITY_VERYHIGH = 8,
        COMPRESSION_QUALITY_MAX = 9,
        VerySmall = COMPRESSION_QUALITY_MIN,
        VerySmall97 = COMPRESSION_QUALITY_VERYLOW,
        Small = COMPRESSION_QUALITY_LOW,
        FavorSizeOverQuality = COMPRESSION_QUALITY_CVALUE,
        Normal = COMPRESSION_QUALITY_MEDIUM,
        FavorQualityOverSize = COMPRESSION_QUALITY_LVALUE,
        HighQuality = COMPRESSION_QUALITY_HIGH,
        VeryHighQuality97 = COMPRESSION_QUALITY_VERYHIGH,
        VeryHighQuality = COMPRESSION_QUALITY_MAX,
    }

    public enum TiffCompression
    {
        Lzw,
        CcittG4,
    }

    public class CImageSaveOptionsJpeg
    {
        public CompressionQuality CompressionQuality { get; set; } = CompressionQuality.COMPRESSION_QUALITY_MEDIUM;
    }

    public class CImageSaveOptionsTiff
    {
        public TiffCompression ColorCompression { get; set; } = TiffCompression.Lzw;
        public TiffCompression BitonalCompression { get; set; } = TiffCompression.CcittG4;
    }

    public class CImageLoadOptionsPdf
    {
        public bool RenderAnnotations { get; }
        public string OpenPassword { get; set; }

        public CImageLoadOptionsPdf(bool renderAnnotations)
        {
            RenderAnnotations = renderAnnotations;
        }
    }

    /// <summary>An image in memory.</summary>
    public class CImage : WrapperGlue
    {
        internal Bitmap m_bitmap;

        public CImage(CIDRS idrs)
        {
        }

        /// <summary>A blank (white) image of the given size, colour mode and resolution.</summary>
        public CImage(CIDRS idrs, uint width, uint height, ColorMode colorMode, uint resolution)
        {
            var format = colorMode == ColorMode.Binary ? PixelFormat.Format1bppIndexed
                : colorMode == ColorMode.RGB ? PixelFormat.Format24bppRgb : PixelFormat.Format8bppIndexed;
            m_bitmap = NewBitmap((int)width, (int)height, format);
            // Every format's white is all bits set: index 1 of black/white, 255 of the gray ramp.
            var data = m_bitmap.LockBits(new Rectangle(0, 0, m_bitmap.Width, m_bitmap.Height), ImageLockMode.WriteOnly, format);
            var row = Enumerable.Repeat((byte)0xFF, Math.Abs(data.Stride)).ToArray();
            for (int y = 0; y < data.Height; y++)
                Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, row.Length);
            m_bitmap.UnlockBits(data);
            SetResolution(m_bitmap, resolution, resolution);
        }

        /// <summary>A bitmap; an indexed one gets the gray ramp from black (0) to white.</summary>
        internal static Bitmap NewBitmap(int width, int height, PixelFormat format)
        {
            var bitmap = new Bitmap(width, height, format);
            if (format == PixelFormat.Format1bppIndexed || format == PixelFormat.Format8bppIndexed)
            {
                var palette = bitmap.Palette;
                int last = palette.Entries.Length - 1;
                for (int i = 0; i <= last; i++)
                    palette.Entries[i] = Color.FromArgb(i * 255 / last, i * 255 / last, i * 255 / last);
                bitmap.Palette = palette;
            }
            return bitmap;
        }

        /// <summary>A file may name no resolution (0); the bitmap then keeps its default.</summary>
        internal static void SetResolution(Bitmap bitmap, float x, float y)
        {
            if (x > 0 && y > 0)
                bitmap.SetResolution(x, y);
        }

        internal CImage(Bitmap bitmap)
        {
            m_bitmap = bitmap;
        }

        internal CImage Copy()
        {
            // The whole bitmap: libgdiplus's copy of an area leaves out the last part-byte of each 1-bit row.
            var bitmap = (Bitmap)m_bitmap.Clone();
            SetResolution(bitmap, m_bitmap.HorizontalResolution, m_bitmap.VerticalResolution);
            return new CImage(bitmap);
        }

        public ColorMode ColorMode
        {
            get
            {
                switch (m_bitmap.PixelFormat)
                {
                    case PixelFormat.Format1bppIndexed:
                        return ColorMode.Binary;
                    case PixelFormat.Format4bppIndexed:
                    case PixelFormat.Format8bppIndexed:
                        return m_bitmap.Palette.Entries.All(c => c.R == c.G && c.G == c.B) ? ColorMode.Grayscale : ColorMode.Indexed;
                    default:
                        return ColorMode.RGB;
                }
            }
        }

        public override void Dispose()
        {
            m_bitmap?.Dispose();
            m_bitmap = null;
            base.Dispose();
        }
    }

    /// <summary>Reads and writes image files, with the load and save options it is given.</summary>
    public class CImageIO : WrapperGlue
    {
        public CImageSaveOptionsJpeg JpegSaveOptions { get; set; } = new CImageSaveOptionsJpeg();
        public CImageSaveOptionsTiff TiffSaveOptions { get; set; } = new CImageSaveOptionsTiff();
        public CImageLoadOptionsPdf PdfLoadOptions { get; set; }

        public CImageIO(CIDRS idrs)
        {
        }

        public uint GetPageCount(string path)
        {
            var data = Read(path);
            if (TiffFile.IsTiff(data))
                return (uint)TiffFile.PageCount(data);
            using (Open(data, path))
                return 1;
        }

        /// <summary>Loads page pageIndex (from 0) of the file.</summary>
        public CImage LoadImage(string path, uint pageIndex = 0)
        {
            var data = Read(path);
            bool tiff = TiffFile.IsTiff(data);
            if (pageIndex >= (tiff ? TiffFile.PageCount(data) : 1))
                throw new CIDRSException(IDRS_ERROR.IDRS_ERROR_INVALID_ARGS, "Page " + pageIndex + " is beyond the end of " + path);
            if (tiff)
                return new CImage(TiffFile.Load(data, (int)pageIndex));
            using (var image = Open(data, path))
            {
                // A copy of the page, so the file and its stream are let go.
                return new CImage(image).Copy();
            }
        }

        public void SaveImage(CImage image, string path, ImageFormat format)
        {
            var bitmap = image.m_bitmap;
            switch (format)
            {
                case ImageFormat.Jpeg:
                    var quality = new EncoderParameters(1);
                    quality.Param[0] = new EncoderParameter(Encoder.Quality, (long)JpegSaveOptions.CompressionQuality * 100 / 9);
                    using (var jpeg = new MemoryStream())
                    {
                        if (image.ColorMode == ColorMode.RGB)
                            bitmap.Save(jpeg, Codec(System.Drawing.Imaging.ImageFormat.Jpeg), quality);
                        else
                            using (var rgb = ToRgb(bitmap))
                                rgb.Save(jpeg, Codec(System.Drawing.Imaging.ImageFormat.Jpeg), quality);
                        File.WriteAllBytes(path, WithResolution(jpeg.ToArray(), bitmap));
                    }
                    break;
                case ImageFormat.Tiff:
                    TiffFile.Save(image, path, image.ColorMode == ColorMode.Binary ? TiffSaveOptions.BitonalCompression : TiffSaveOptions.ColorCompression);
                    break;
                case ImageFormat.Bmp:
                    bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Bmp);
                    break;
                default:
                    throw new CIDRSException(IDRS_ERROR.IDRS_ERROR_UNSUPPORTED_FORMAT, format + " is not an image file format.");
            }
        }

        private static byte[] Read(string path)
        {
            if (!File.Exists(path))
                throw new CIDRSException(IDRS_ERROR.IDRS_ERROR_FILE_OPEN, "Cannot open " + path);
            return File.ReadAllBytes(path);
        }

        private static Bitmap Open(byte[] data, string path)
        {
            // Only the formats read here by their signature: the JPEG decoder would skip bytes up
            // to the first JPEG marker, so a file that only holds a JPEG inside (a PDF) would pass.
            bool known = data.Length > 4 && ((data[0] == 'B' && data[1] == 'M') || (data[0] == 0xFF && data[1] == 0xD8)
                || (data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G') || (data[0] == 'G' && data[1] == 'I' && data[2] == 'F'));
            try
            {
                if (known)
                    return new Bitmap(new MemoryStream(data));
            }
            catch (Exception ex)
            {
                throw new CIDRSException(IDRS_ERROR.IDRS_ERROR_UNSUPPORTED_FORMAT, "Unsupported image format: " + path, ex);
            }
            throw new CIDRSException(IDRS_ERROR.IDRS_ERROR_UNSUPPORTED_FORMAT, "Unsupported image format: " + path);
        }

        /// <summary>
        /// The JPEG with the bitmap's resolution in its JFIF header (units: dots per inch), which
        /// Mono's encoder leaves with no unit and a density of 1.
        /// </summary>
        private static byte[] WithResolution(byte[] jpeg, Bitmap bitmap)
        {
            // Start of image, then the APP0 segment "JFIF\0": version (2 bytes), unit, X and Y density (2 bytes each, high byte first).
            if (jpeg.Length > 18 && jpeg[2] == 0xFF && jpeg[3] == 0xE0 && System.Text.Encoding.ASCII.GetString(jpeg, 6, 5) == "JFIF\0")
            {
                int x = (int)Math.Round(bitmap.HorizontalResolution), y = (int)Math.Round(bitmap.VerticalResolution);
                jpeg[13] = 1;
                jpeg[14] = (byte)(x >> 8);
                jpeg[15] = (byte)x;
                jpeg[16] = (byte)(y >> 8);
                jpeg[17] = (byte)y;
            }
            return jpeg;
        }

        private static ImageCodecInfo Codec(System.Drawing.Imaging.ImageFormat format)
        {
            return ImageCodecInfo.GetImageEncoders().First(codec => codec.FormatID == format.Guid);
        }

        internal static Bitmap ToRgb(Bitmap source)
        {
            var rgb = new Bitmap(source.Width, source.Height, PixelFormat.Format24bppRgb);
            CImage.SetResolution(rgb, source.HorizontalResolution, source.VerticalResolution);
            using (var graphics = Graphics.FromImage(rgb))
                graphics.DrawImage(source, new Rectangle(0, 0, source.Width, source.Height));
            return rgb;
        }
    }
}
