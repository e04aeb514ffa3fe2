using System;
using System.Windows;

namespace BRAROZO.ALRITO.Imaging
{
  /// <summary>
  /// What grey and binary images share: size, resolution, copies of a part.
  /// </summary>
  public abstract class ImageBase : IDisposable
  {
    public int Width { get; protected set; }

    public int Height { get; protected set; }

    public double XResolution { get; set; }

    public double YResolution { get; set; }

    public abstract ImageBase Copy();

    /// <summary>
    /// Copies the part of the image inside rect; the part of rect outside the image is dropped.
    /// </summary>
    public abstract ImageBase CopyRect(Int32Rect rect);

    public abstract byte[] GetPixelArray(PixelArrayFormat format);

    public virtual void Dispose()
    {
    }

    protected Int32Rect ClipRect(Int32Rect rect)
    {
      int left = Math.Max(rect.X, 0);
      int top = Math.Max(rect.Y, 0);
      int right = Math.Min(rect.X + rect.Width, Width);
      int bottom = Math.Min(rect.Y + rect.Height, Height);
      if (right <= left || bottom <= top)
      {
        throw new ArgumentException("The rectangle lies outside the image");
      }
      return new Int32Rect(left, top, right - left, bottom - top);
    }
  }
}
