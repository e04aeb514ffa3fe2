// Stand-in for the WPF graphics library (PresentationCore), which Mono does not have: the
// rotation of a point about a centre that the form-design library uses.
using System;

namespace System.Windows.Media
{
  public class RotateTransform
  {
    /// <summary>Angle in degrees; positive turns clockwise on a y-down page.</summary>
    public double Angle { get; set; }

    public double CenterX { get; set; }

    public double CenterY { get; set; }

    public Point Transform(Point point)
    {
      double radians = Angle * Math.PI / 180.0;
      double cos = Math.Cos(radians);
      double sin = Math.Sin(radians);
      double dx = point.X - CenterX;
      double dy = point.Y - CenterY;
      return new Point(CenterX + dx * cos - dy * sin, CenterY + dx * sin + dy * cos);
    }
  }
}
