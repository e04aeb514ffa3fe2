// Stand-in for the WPF graphics library (PresentationCore), which Mono does not have: the colour kept in
// user and project settings, as its four channels; the stamp's default colour (Colors.Black).
namespace System.Windows.Media
{
  public struct Color
  {
    public byte A { get; set; }
    public byte R { get; set; }
    public byte G { get; set; }
    public byte B { get; set; }

    public static Color FromRgb(byte r, byte g, byte b) => new Color { A = 255, R = r, G = g, B = b };

    /// <summary>"#AARRGGBB", as WPF writes a colour.</summary>
    public override string ToString() => "#" + A.ToString("X2") + R.ToString("X2") + G.ToString("X2") + B.ToString("X2");
  }

  public static class Colors
  {
    public static Color Black => Color.FromRgb(0, 0, 0);
  }
}

namespace System.Windows.Media
{
  /// <summary>The brush the expression box marks an invalid expression with, so that it runs off Windows.</summary>
  public class Brush
  {
  }

  public class SolidColorBrush : Brush
  {
    public SolidColorBrush(Color color)
    {
      Color = color;
    }

    public Color Color { get; }
  }
}
