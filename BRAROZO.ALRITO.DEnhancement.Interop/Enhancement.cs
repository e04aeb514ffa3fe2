using System;
using System.Collections.Generic;

namespace BRAROZO.ALRITO.DEnhancement.Interop
{
  /// <summary>
  /// Bounds of the black objects (8-connected areas) that Despeckle removes. Sizes are given at
  /// the reference resolution and scaled to the image's resolution.
  /// </summary>
  public interface DespecklePar
  {
    int ObjectHeightMin { get; set; }
    int ObjectHeightMax { get; set; }
    int ObjectWidthMin { get; set; }
    int ObjectWidthMax { get; set; }
    int ObjectPixelCountMin { get; set; }
    int ObjectPixelCountMax { get; set; }
    int ReferenceResolutionX { get; set; }
    int ReferenceResolutionY { get; set; }
  }

  public class DespeckleParClass : DespecklePar
  {
    public int ObjectHeightMin { get; set; }
    public int ObjectHeightMax { get; set; }
    public int ObjectWidthMin { get; set; }
    public int ObjectWidthMax { get; set; }
    public int ObjectPixelCountMin { get; set; }
    public int ObjectPixelCountMax { get; set; }
    public int ReferenceResolutionX { get; set; } = 300;
    public int ReferenceResolutionY { get; set; } = 300;
  }

  /// <summary>
  /// Image clean-up on a 24-bit grey pixel array (three equal bytes per pixel, 0 is black).
  /// </summary>
  public class EnhancementClass
  {
    private const int BLACK_THRESHOLD = 128;

    private byte[] _Pixels;
    private int _Width;
    private int _Height;
    private float _XResolution;
    private float _YResolution;

    public void SetPixelArray(ref byte[] pixelArray, int width, int height, float xResolution, float yResolution)
    {
      if (pixelArray == null || pixelArray.Length < 3 * width * height)
      {
        throw new ArgumentException("The pixel array is smaller than the image size");
      }
      _Pixels = (byte[])pixelArray.Clone();
      _Width = width;
      _Height = height;
      _XResolution = xResolution;
      _YResolution = yResolution;
    }

    public void GetPixelArray(out byte[] pixelArray, out int width, out int height, out float xResolution, out float yResolution)
    {
      pixelArray = (byte[])_Pixels.Clone();
      width = _Width;
      height = _Height;
      xResolution = _XResolution;
      yResolution = _YResolution;
    }

    /// <summary>
    /// Paints white every black object whose width, height and pixel count all lie within the
    /// bounds.
    /// </summary>
    public void Despeckle(DespecklePar par)
    {
      if (_Pixels == null)
      {
        throw new InvalidOperationException("No image set");
      }
      double fx = par.ReferenceResolutionX > 0 ? _XResolution / par.ReferenceResolutionX : 1.0;
      double fy = par.ReferenceResolutionY > 0 ? _YResolution / par.ReferenceResolutionY : 1.0;
      bool[] seen = new bool[_Width * _Height];
      for (int start = 0; start < seen.Length; start++)
      {
        if (seen[start] || !IsBlack(start))
        {
          continue;
        }
        List<int> area = FindArea(start, seen);
        int left = _Width, right = 0, top = _Height, bottom = 0;
        foreach (int p in area)
        {
          left = Math.Min(left, p % _Width); right = Math.Max(right, p % _Width);
          top = Math.Min(top, p / _Width); bottom = Math.Max(bottom, p / _Width);
        }
        int width = right - left + 1, height = bottom - top + 1;
        if (width >= par.ObjectWidthMin * fx && width <= par.ObjectWidthMax * fx &&
            height >= par.ObjectHeightMin * fy && height <= par.ObjectHeightMax * fy &&
            area.Count >= par.ObjectPixelCountMin * fx * fy && area.Count <= par.ObjectPixelCountMax * fx * fy)
        {
          foreach (int p in area)
          {
            _Pixels[3 * p] = _Pixels[3 * p + 1] = _Pixels[3 * p + 2] = 255;
          }
        }
      }
    }

    private bool IsBlack(int p)
    {
      return (_Pixels[3 * p] + _Pixels[3 * p + 1] + _Pixels[3 * p + 2]) / 3 < BLACK_THRESHOLD;
    }

    private List<int> FindArea(int start, bool[] seen)
    {
      List<int> area = new List<int>();
      Stack<int> open = new Stack<int>();
      open.Push(start);
      seen[start] = true;
      while (open.Count > 0)
      {
        int p = open.Pop();
        area.Add(p);
        int x = p % _Width, y = p / _Width;
        for (int dy = -1; dy <= 1; dy++)
          for (int dx = -1; dx <= 1; dx++)
          {
            int nx = x + dx, ny = y + dy;
            if (nx < 0 || ny < 0 || nx >= _Width || ny >= _Height) continue;
            int n = ny * _Width + nx;
            if (!seen[n] && IsBlack(n))
            {
              seen[n] = true;
              open.Push(n);
            }
          }
      }
      return area;
    }
  }
}
