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
            m_bitmap = new Bitmap((int)width, (int)height, format);
            if (format == PixelFormat.Format8bppIndexed)
            {
                var palette = m_bitmap.Palette;
                for (int i = 0; i < palette.Entries.Length; i++)
                    palette.Entries[i] = Color.FromArgb(i, i, i);
                m_bitmap.Palette = palette;
            }
            // Every format's white is all bits set: index 1 of black/white, 255 of the gray ramp.
            var data = m_bitmap.LockBits(new Rectangle(0, 0, m_bitmap.Width, m_bitmap.Height), ImageLockMode.WriteOnly, format);
            var row = Enumerable.Repeat((byte)0xFF, Math.Abs(data.Stride)).ToArray();
            for (int y = 0; y < data.Height; y++)
                Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, row.Length);
            m_bitmap.UnlockBits(data);
            m_bitmap.SetResolution(resolution, resolution);
        }

        internal CImage(Bitmap bitmap)
        {
            m_bitmap = bitmap;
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
            using (var image = Open(path))
                return (uint)PageCount(image);
        }

        /// <summary>Loads page pageIndex (from 0) of the file.</summary>
        public CImage LoadImage(string path, uint pageIndex = 0)
        {
            using (var image = Open(path))
            {
                if (pageIndex >= PageCount(image))
                    throw new CIDRSException(IDRS_ERROR.IDRS_ERROR_INVALID_ARGS, "Page " + pageIndex + " is beyond the end of " + path);
                if (pageIndex > 0)
                    image.SelectActiveFrame(FrameDimension.Page, (int)pageIndex);
                // A copy of the page, so the file and its stream are let go.
                var bitmap = image.Clone(new Rectangle(0, 0, image.Width, image.Height), image.PixelFormat);
                bitmap.SetResolution(image.HorizontalResolution, image.VerticalResolution);
                return new CImage(bitmap);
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
                    if (image.ColorMode == ColorMode.RGB)
                        bitmap.Save(path, Codec(System.Drawing.Imaging.ImageFormat.Jpeg), quality);
                    else
                        using (var rgb = ToRgb(bitmap))
                            rgb.Save(path, Codec(System.Drawing.Imaging.ImageFormat.Jpeg), quality);
                    break;
                case ImageFormat.Tiff:
                    var compression = image.ColorMode == ColorMode.Binary ? TiffSaveOptions.BitonalCompression : TiffSaveOptions.ColorCompression;
                    var parameters = new EncoderParameters(1);
                    parameters.Param[0] = new EncoderParameter(Encoder.Compression,
                        (long)(compression == TiffCompression.CcittG4 && image.ColorMode == ColorMode.Binary ? EncoderValue.CompressionCCITT4 : EncoderValue.CompressionLZW));
                    bitmap.Save(path, Codec(System.Drawing.Imaging.ImageFormat.Tiff), parameters);
                    break;
                case ImageFormat.Bmp:
                    bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Bmp);
                    break;
                default:
                    throw new CIDRSException(IDRS_ERROR.IDRS_ERROR_UNSUPPORTED_FORMAT, format + " is not an image file format.");
            }
        }

        private static Bitmap Open(string path)
        {
            if (!File.Exists(path))
                throw new CIDRSException(IDRS_ERROR.IDRS_ERROR_FILE_OPEN, "Cannot open " + path);
            var stream = new MemoryStream(File.ReadAllBytes(path));
            try
            {
                return new Bitmap(stream);
            }
            catch (ArgumentException ex)
            {
                throw new CIDRSException(IDRS_ERROR.IDRS_ERROR_UNSUPPORTED_FORMAT, "Unsupported image format: " + path, ex);
            }
        }

        private static int PageCount(Image image)
        {
            return image.FrameDimensionsList.Contains(FrameDimension.Page.Guid) ? image.GetFrameCount(FrameDimension.Page) : 1;
        }

        private static ImageCodecInfo Codec(System.Drawing.Imaging.ImageFormat format)
        {
            return ImageCodecInfo.GetImageEncoders().First(codec => codec.FormatID == format.Guid);
        }

        private static Bitmap ToRgb(Bitmap source)
        {
            var rgb = new Bitmap(source.Width, source.Height, PixelFormat.Format24bppRgb);
            rgb.SetResolution(source.HorizontalResolution, source.VerticalResolution);
            using (var graphics = Graphics.FromImage(rgb))
                graphics.DrawImage(source, new Rectangle(0, 0, source.Width, source.Height));
            return rgb;
        }
    }
}
