// Stand-in for the WPF graphics library (PresentationCore), which Mono does not have: the colour a user of 023
// keeps for its theme (made from red, green and blue, written as #AARRGGBB).
namespace System.Windows.Media
{
  public struct Color
  {
    public byte A { get; set; }

    public byte R { get; set; }

    public byte G { get; set; }

    public byte B { get; set; }

    public static Color FromRgb(byte r, byte g, byte b)
    {
      return new Color { A = 255, R = r, G = g, B = b };
    }

    public override string ToString()
    {
      return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", A, R, G, B);
    }
  }
}
