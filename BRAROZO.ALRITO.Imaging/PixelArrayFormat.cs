namespace BRAROZO.ALRITO.Imaging
{
  /// <summary>
  /// Layouts of a pixel buffer handed to or taken from an image.
  /// </summary>
  public enum PixelArrayFormat
  {
    /// <summary>One byte per pixel, grey, 0 is black.</summary>
    Y800,
    /// <summary>One byte per pixel, grey, 0 is black.</summary>
    I8,
    /// <summary>One byte per pixel, grey, 0 is black.</summary>
    PIXELFARBFORMAT_8BIT_UNPACKED_BLACK_IS_ZERO,
    /// <summary>One byte per pixel, grey, 0 is black.</summary>
    e_8bitBuffer,
    /// <summary>Grey images: one byte per pixel; binary images: eight pixels per byte, 1 is black.</summary>
    Bits8_Gray_Or_FourBitsPerPixelIndexed,
    /// <summary>Three equal bytes per pixel, 0 is black.</summary>
    Bits24_Gray,
    /// <summary>Eight pixels per byte, first pixel in the high bit, each row padded to a byte, 1 is black.</summary>
    BinaryImageArray,
  }

  public enum ScaleType
  {
    NEAREST_NEIGHBOUR,
    INTERPOLATION,
  }

  /// <summary>
  /// Settings of a TIFF file to write.
  /// </summary>
  public class TiffParams
  {
  }
}
