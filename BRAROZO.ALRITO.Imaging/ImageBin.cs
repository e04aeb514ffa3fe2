using System;
using System.Windows;

namespace BRAROZO.ALRITO.Imaging
{
  /// <summary>
  /// A binary image: each pixel black or white.
  /// </summary>
  public class ImageBin : ImageBase
  {
    private bool[] _Black;

    public ImageBin(int width, int height, double xResolution, double yResolution)
    {
      Width = width;
      Height = height;
      XResolution = xResolution;
      YResolution = yResolution;
      _Black = new bool[width * height];
    }

    public bool IsBlack(int x, int y)
    {
      return _Black[y * Width + x];
    }

    public void SetBlack(int x, int y, bool black)
    {
      _Black[y * Width + x] = black;
    }

    public int BlackPixelCount
    {
      get
      {
        int count = 0;
        foreach (bool black in _Black)
        {
          if (black) count++;
        }
        return count;
      }
    }

    /// <summary>
    /// The smallest rectangle holding every black pixel; Int32Rect.Empty when there is none.
    /// </summary>
    public Int32Rect GetBlackPixelBoundary()
    {
      int left = Width, top = Height, right = -1, bottom = -1;
      for (int y = 0; y < Height; y++)
      {
        for (int x = 0; x < Width; x++)
        {
          if (_Black[y * Width + x])
          {
            left = Math.Min(left, x);
            right = Math.Max(right, x);
            top = Math.Min(top, y);
            bottom = Math.Max(bottom, y);
          }
        }
      }
      return right < 0 ? Int32Rect.Empty : new Int32Rect(left, top, right - left + 1, bottom - top + 1);
    }

    public override ImageBase Copy()
    {
      ImageBin copy = new ImageBin(Width, Height, XResolution, YResolution);
      Array.Copy(_Black, copy._Black, _Black.Length);
      return copy;
    }

    public override ImageBase CopyRect(Int32Rect rect)
    {
      Int32Rect r = ClipRect(rect);
      ImageBin copy = new ImageBin(r.Width, r.Height, XResolution, YResolution);
      for (int y = 0; y < r.Height; y++)
      {
        Array.Copy(_Black, (r.Y + y) * Width + r.X, copy._Black, y * r.Width, r.Width);
      }
      return copy;
    }

    /// <summary>
    /// Bits8_Gray_Or_FourBitsPerPixelIndexed and BinaryImageArray give eight pixels per byte (1 is
    /// black); the other formats give grey bytes (0 is black, 255 white).
    /// </summary>
    public override byte[] GetPixelArray(PixelArrayFormat format)
    {
      if (format == PixelArrayFormat.Bits8_Gray_Or_FourBitsPerPixelIndexed || format == PixelArrayFormat.BinaryImageArray)
      {
        return Image.PackBits(_Black, Width, Height);
      }
      byte[] grey = new byte[_Black.Length];
      for (int i = 0; i < grey.Length; i++)
      {
        grey[i] = _Black[i] ? (byte)0 : (byte)255;
      }
      return Image.ConvertGrey(grey, format);
    }
  }
}
