using System.Windows;

namespace PriroVex
{
    /// <summary>
    /// Converts the zones' centi-inches (1/100 inch) to WPF units (1/96 inch).
    /// </summary>
    public static class UnitConverter
    {
        public static double CentiInchToWPFUnit(double value)
        {
            return value * 96 / 100;
        }

        public static Rect CentiInchToWPFUnit(Rect rect)
        {
            return new Rect(CentiInchToWPFUnit(rect.X), CentiInchToWPFUnit(rect.Y), CentiInchToWPFUnit(rect.Width), CentiInchToWPFUnit(rect.Height));
        }
    }
}
