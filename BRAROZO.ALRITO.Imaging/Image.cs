using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;

namespace BRAROZO.ALRITO.Imaging
{
  /// <summary>
  /// An 8-bit grey image (0 is black, 255 white) with its resolution in dots per inch.
  /// </summary>
  public class Image : ImageBase
  {
    /// <summary>Grey values below this count as black in a binary copy.</summary>
    public const byte BLACK_THRESHOLD = 128;

    private byte[] _Pixels = new byte[0];

    public Image()
    {
    }

    /// <summary>
    /// A grey copy of a binary image: black pixels 0, white 255.
    /// </summary>
    public Image(ImageBin imageBin)
    {
      SetPixelArray(PixelArrayFormat.Y800, imageBin.GetPixelArray(PixelArrayFormat.Y800), imageBin.Width, imageBin.Height, imageBin.XResolution, imageBin.YResolution);
    }

    public void SetPixelArray(PixelArrayFormat format, byte[] pixelArray, int width, int height, double xResolution, double yResolution)
    {
      if (pixelArray == null)
      {
        throw new ArgumentNullException("pixelArray");
      }
      if (width <= 0 || height <= 0)
      {
        throw new ArgumentException("Invalid image size");
      }
      byte[] pixels = new byte[width * height];
      switch (format)
      {
        case PixelArrayFormat.BinaryImageArray:
          int stride = (width + 7) / 8;
          CheckLength(pixelArray, stride * height);
          for (int y = 0; y < height; y++)
            for (int x = 0; x < width; x++)
              pixels[y * width + x] = (pixelArray[y * stride + x / 8] & (0x80 >> (x % 8))) != 0 ? (byte)0 : (byte)255;
          break;
        case PixelArrayFormat.Bits24_Gray:
          CheckLength(pixelArray, 3 * pixels.Length);
          for (int i = 0; i < pixels.Length; i++)
            pixels[i] = (byte)((pixelArray[3 * i] + pixelArray[3 * i + 1] + pixelArray[3 * i + 2]) / 3);
          break;
        default:
          CheckLength(pixelArray, pixels.Length);
          Array.Copy(pixelArray, pixels, pixels.Length);
          break;
      }
      _Pixels = pixels;
      Width = width;
      Height = height;
      XResolution = xResolution;
      YResolution = yResolution;
    }

    public override byte[] GetPixelArray(PixelArrayFormat format)
    {
      if (format == PixelArrayFormat.BinaryImageArray)
      {
        return PackBits(IsBlackArray(), Width, Height);
      }
      return ConvertGrey((byte[])_Pixels.Clone(), format);
    }

    public byte GetPixel(int x, int y)
    {
      return _Pixels[y * Width + x];
    }

    public override ImageBase Copy()
    {
      Image copy = new Image();
      copy.SetPixelArray(PixelArrayFormat.Y800, _Pixels, Width, Height, XResolution, YResolution);
      return copy;
    }

    public override ImageBase CopyRect(Int32Rect rect)
    {
      Int32Rect r = ClipRect(rect);
      byte[] pixels = new byte[r.Width * r.Height];
      for (int y = 0; y < r.Height; y++)
      {
        Array.Copy(_Pixels, (r.Y + y) * Width + r.X, pixels, y * r.Width, r.Width);
      }
      Image copy = new Image();
      copy.SetPixelArray(PixelArrayFormat.Y800, pixels, r.Width, r.Height, XResolution, YResolution);
      return copy;
    }

    /// <summary>
    /// Paints the part of rect inside the image white.
    /// </summary>
    public void FillRectWhite(Int32Rect rect)
    {
      int right = Math.Min(rect.X + rect.Width, Width);
      int bottom = Math.Min(rect.Y + rect.Height, Height);
      for (int y = Math.Max(rect.Y, 0); y < bottom; y++)
        for (int x = Math.Max(rect.X, 0); x < right; x++)
          _Pixels[y * Width + x] = 255;
    }

    /// <summary>
    /// A copy scaled by the factors; the resolution is scaled with it, so the page keeps its size
    /// in inches.
    /// </summary>
    public ImageBase GetScaledImage(double xScaleFactor, double yScaleFactor, ScaleType scaleType)
    {
      if (xScaleFactor <= 0 || yScaleFactor <= 0)
      {
        throw new ArgumentException("Invalid scale factor");
      }
      int width = Math.Max(1, (int)Math.Round(Width * xScaleFactor));
      int height = Math.Max(1, (int)Math.Round(Height * yScaleFactor));
      byte[] pixels = new byte[width * height];
      for (int y = 0; y < height; y++)
      {
        double sy = Math.Min(Math.Max((y + 0.5) / yScaleFactor - 0.5, 0), Height - 1);
        for (int x = 0; x < width; x++)
        {
          double sx = Math.Min(Math.Max((x + 0.5) / xScaleFactor - 0.5, 0), Width - 1);
          if (scaleType == ScaleType.INTERPOLATION)
          {
            int x0 = (int)sx, y0 = (int)sy;
            int x1 = Math.Min(x0 + 1, Width - 1), y1 = Math.Min(y0 + 1, Height - 1);
            double fx = sx - x0, fy = sy - y0;
            double top = GetPixel(x0, y0) * (1 - fx) + GetPixel(x1, y0) * fx;
            double bottom = GetPixel(x0, y1) * (1 - fx) + GetPixel(x1, y1) * fx;
            pixels[y * width + x] = (byte)Math.Round(top * (1 - fy) + bottom * fy);
          }
          else
          {
            pixels[y * width + x] = GetPixel((int)Math.Round(sx), (int)Math.Round(sy));
          }
        }
      }
      Image scaled = new Image();
      scaled.SetPixelArray(PixelArrayFormat.Y800, pixels, width, height, XResolution * xScaleFactor, YResolution * yScaleFactor);
      return scaled;
    }

    public ImageBin CreateImageBinCopy()
    {
      ImageBin imageBin = new ImageBin(Width, Height, XResolution, YResolution);
      for (int y = 0; y < Height; y++)
        for (int x = 0; x < Width; x++)
          imageBin.SetBlack(x, y, _Pixels[y * Width + x] < BLACK_THRESHOLD);
      return imageBin;
    }

    /// <summary>
    /// A binary image of this one (a copy: later changes of either do not show in the other).
    /// </summary>
    public ImageBin CreateSharedImageBin()
    {
      return CreateImageBinCopy();
    }

    /// <summary>
    /// Reads an image file (TIFF, PNG, BMP, JPEG...) and turns it grey.
    /// </summary>
    public void ReadFromFile(string path)
    {
      if (!File.Exists(path))
      {
        throw new FileNotFoundException("Image file doesn't exist", path);
      }
      using (Bitmap source = new Bitmap(path))
      using (Bitmap bitmap = source.Clone(new Rectangle(0, 0, source.Width, source.Height), PixelFormat.Format24bppRgb))
      {
        BitmapData data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
        byte[] rgb = new byte[data.Stride * bitmap.Height];
        Marshal.Copy(data.Scan0, rgb, 0, rgb.Length);
        bitmap.UnlockBits(data);
        byte[] pixels = new byte[bitmap.Width * bitmap.Height];
        for (int y = 0; y < bitmap.Height; y++)
          for (int x = 0; x < bitmap.Width; x++)
          {
            int i = y * data.Stride + 3 * x;
            pixels[y * bitmap.Width + x] = (byte)Math.Round(0.114 * rgb[i] + 0.587 * rgb[i + 1] + 0.299 * rgb[i + 2]);
          }
        double xResolution = source.HorizontalResolution > 0 ? source.HorizontalResolution : 300;
        double yResolution = source.VerticalResolution > 0 ? source.VerticalResolution : 300;
        SetPixelArray(PixelArrayFormat.Y800, pixels, bitmap.Width, bitmap.Height, xResolution, yResolution);
      }
    }

    public void WriteToTiffFile(string path, TiffParams tiffParams)
    {
      using (Bitmap bitmap = new Bitmap(Width, Height, PixelFormat.Format24bppRgb))
      {
        BitmapData data = bitmap.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
        byte[] rgb = new byte[data.Stride * Height];
        for (int y = 0; y < Height; y++)
          for (int x = 0; x < Width; x++)
          {
            int i = y * data.Stride + 3 * x;
            rgb[i] = rgb[i + 1] = rgb[i + 2] = _Pixels[y * Width + x];
          }
        Marshal.Copy(rgb, 0, data.Scan0, rgb.Length);
        bitmap.UnlockBits(data);
        bitmap.SetResolution((float)XResolution, (float)YResolution);
        bitmap.Save(path, ImageFormat.Tiff);
      }
    }

    private bool[] IsBlackArray()
    {
      bool[] black = new bool[_Pixels.Length];
      for (int i = 0; i < black.Length; i++)
        black[i] = _Pixels[i] < BLACK_THRESHOLD;
      return black;
    }

    private static void CheckLength(byte[] pixelArray, int length)
    {
      if (pixelArray.Length < length)
      {
        throw new ArgumentException("The pixel array is smaller than the image size");
      }
    }

    internal static byte[] PackBits(bool[] black, int width, int height)
    {
      int stride = (width + 7) / 8;
      byte[] packed = new byte[stride * height];
      for (int y = 0; y < height; y++)
        for (int x = 0; x < width; x++)
          if (black[y * width + x])
            packed[y * stride + x / 8] |= (byte)(0x80 >> (x % 8));
      return packed;
    }

    internal static byte[] ConvertGrey(byte[] grey, PixelArrayFormat format)
    {
      if (format != PixelArrayFormat.Bits24_Gray)
      {
        return grey;
      }
      byte[] rgb = new byte[3 * grey.Length];
      for (int i = 0; i < grey.Length; i++)
        rgb[3 * i] = rgb[3 * i + 1] = rgb[3 * i + 2] = grey[i];
      return rgb;
    }
  }
}
