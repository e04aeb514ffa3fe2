// Stand-in for the OCR SDK's .NET wrapper (IDRSNET): TIFF files, read and written through
// LibTiff.Net so that bitonal pages keep one bit per pixel and the compression asked for is used.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using BitMiracle.LibTiff.Classic;

namespace IDRSNET
{
    internal static class TiffFile
    {
        internal static bool IsTiff(byte[] data)
        {
            return data.Length > 4 && ((data[0] == 'I' && data[1] == 'I') || (data[0] == 'M' && data[1] == 'M'));
        }

        internal static int PageCount(byte[] data)
        {
            using (var tiff = Open(data))
                return tiff.NumberOfDirectories();
        }

        /// <summary>Page pageIndex as a 1-bit, 8-bit gray or 24-bit colour bitmap.</summary>
        internal static Bitmap Load(byte[] data, int pageIndex)
        {
            using (var tiff = Open(data))
            {
                tiff.SetDirectory((short)pageIndex);
                int width = tiff.GetField(TiffTag.IMAGEWIDTH)[0].ToInt();
                int height = tiff.GetField(TiffTag.IMAGELENGTH)[0].ToInt();
                int bits = tiff.GetFieldDefaulted(TiffTag.BITSPERSAMPLE)[0].ToInt();
                int samples = tiff.GetFieldDefaulted(TiffTag.SAMPLESPERPIXEL)[0].ToInt();
                var photometric = (Photometric)tiff.GetFieldDefaulted(TiffTag.PHOTOMETRIC)[0].ToInt();
                Bitmap bitmap;
                if (samples == 1 && (bits == 1 || bits == 8) && (photometric == Photometric.MINISBLACK || photometric == Photometric.MINISWHITE))
                {
                    bitmap = CImage.NewBitmap(width, height, bits == 1 ? PixelFormat.Format1bppIndexed : PixelFormat.Format8bppIndexed);
                    var row = new byte[tiff.ScanlineSize()];
                    var lockData = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, bitmap.PixelFormat);
                    for (int y = 0; y < height; y++)
                    {
                        tiff.ReadScanline(row, y);
                        if (photometric == Photometric.MINISWHITE)
                            for (int i = 0; i < row.Length; i++)
                                row[i] = (byte)~row[i];
                        Marshal.Copy(row, 0, lockData.Scan0 + y * lockData.Stride, Math.Min(row.Length, Math.Abs(lockData.Stride)));
                    }
                    bitmap.UnlockBits(lockData);
                }
                else
                {
                    var raster = new int[width * height];
                    if (!tiff.ReadRGBAImageOriented(width, height, raster, Orientation.TOPLEFT))
                        throw new CIDRSException(IDRS_ERROR.IDRS_ERROR_UNSUPPORTED_FORMAT, "Unsupported TIFF page");
                    bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb);
                    var lockData = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, bitmap.PixelFormat);
                    var row = new byte[Math.Abs(lockData.Stride)];
                    for (int y = 0; y < height; y++)
                    {
                        for (int x = 0; x < width; x++)
                        {
                            int abgr = raster[y * width + x];
                            row[x * 3] = (byte)Tiff.GetB(abgr);
                            row[x * 3 + 1] = (byte)Tiff.GetG(abgr);
                            row[x * 3 + 2] = (byte)Tiff.GetR(abgr);
                        }
                        Marshal.Copy(row, 0, lockData.Scan0 + y * lockData.Stride, row.Length);
                    }
                    bitmap.UnlockBits(lockData);
                }
                var resolution = tiff.GetField(TiffTag.XRESOLUTION);
                if (resolution != null)
                    CImage.SetResolution(bitmap, resolution[0].ToFloat(), (tiff.GetField(TiffTag.YRESOLUTION) ?? resolution)[0].ToFloat());
                return bitmap;
            }
        }

        /// <summary>Writes a one-page TIFF: bitonal and gray images as they are, others as 24-bit colour.</summary>
        internal static void Save(CImage image, string path, TiffCompression compression)
        {
            var source = image.m_bitmap;
            bool binary = source.PixelFormat == PixelFormat.Format1bppIndexed;
            var bitmap = binary || (source.PixelFormat == PixelFormat.Format8bppIndexed && image.ColorMode == ColorMode.Grayscale) ? source : CImageIO.ToRgb(source);
            try
            {
                using (var tiff = Tiff.Open(path, "w"))
                {
                    if (tiff == null)
                        throw new CIDRSException(IDRS_ERROR.IDRS_ERROR_FILE_OPEN, "Cannot write " + path);
                    int bits = binary ? 1 : 8;
                    int samples = bitmap == source ? 1 : 3;
                    // Pixels are written as palette indexes, so the palette says what 0 is.
                    var palette = source.Palette.Entries;
                    tiff.SetField(TiffTag.IMAGEWIDTH, bitmap.Width);
                    tiff.SetField(TiffTag.IMAGELENGTH, bitmap.Height);
                    tiff.SetField(TiffTag.BITSPERSAMPLE, bits);
                    tiff.SetField(TiffTag.SAMPLESPERPIXEL, samples);
                    tiff.SetField(TiffTag.PHOTOMETRIC, samples == 3 ? Photometric.RGB : binary && palette[0].R > 127 ? Photometric.MINISWHITE : Photometric.MINISBLACK);
                    tiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
                    tiff.SetField(TiffTag.ROWSPERSTRIP, bitmap.Height);
                    tiff.SetField(TiffTag.XRESOLUTION, bitmap.HorizontalResolution);
                    tiff.SetField(TiffTag.YRESOLUTION, bitmap.VerticalResolution);
                    tiff.SetField(TiffTag.RESOLUTIONUNIT, ResUnit.INCH);
                    tiff.SetField(TiffTag.COMPRESSION, compression == TiffCompression.CcittG4 && bits == 1 ? Compression.CCITTFAX4 : Compression.LZW);
                    var lockData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadOnly, bitmap.PixelFormat);
                    var row = new byte[(bitmap.Width * bits * samples + 7) / 8];
                    for (int y = 0; y < bitmap.Height; y++)
                    {
                        Marshal.Copy(lockData.Scan0 + y * lockData.Stride, row, 0, row.Length);
                        if (samples == 1 && !binary)
                            for (int x = 0; x < row.Length; x++)
                                row[x] = palette[row[x]].R;
                        else if (samples == 3)
                            for (int x = 0; x < bitmap.Width; x++)
                            {
                                byte blue = row[x * 3];
                                row[x * 3] = row[x * 3 + 2];
                                row[x * 3 + 2] = blue;
                            }
                        tiff.WriteScanline(row, y);
                    }
                    bitmap.UnlockBits(lockData);
                }
            }
            finally
            {
                if (bitmap != source)
                    bitmap.Dispose();
            }
        }

        private static Tiff Open(byte[] data)
        {
            var tiff = Tiff.ClientOpen("image", "r", new MemoryStream(data), new TiffStream());
            if (tiff == null)
                throw new CIDRSException(IDRS_ERROR.IDRS_ERROR_UNSUPPORTED_FORMAT, "Unreadable TIFF file");
            return tiff;
        }
    }
}
