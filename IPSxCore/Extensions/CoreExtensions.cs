using System;
using System.Windows;
using System.Windows.Media;

namespace IPSxCore
{
    public static class DateTimeExtensions
    {
        /// <summary>The date and time as text, in universal time (utc) or local time, formatted for provider (the current culture when null).</summary>
        public static string ToString(this DateTime date, bool utc, IFormatProvider provider)
        {
            return (utc ? date.ToUniversalTime() : date.ToLocalTime()).ToString(provider);
        }
    }

    public static class ExceptionExtensions
    {
        /// <summary>Logs the exception as an error after the context text (Log.TraceException).</summary>
        public static void TraceException(this Exception exception, string context = null)
        {
            Log.TraceException(exception, context);
        }
    }

    /// <summary>WPF helpers (designer and main window only).</summary>
    public static class WpfExtensions
    {
        public static Visibility GetVisibility(this bool visible)
        {
            return visible ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// The colour made darker (negative factor, -0.3 = 30% darker) or lighter (positive
        /// factor, towards white).
        /// </summary>
        public static Color GetSecondaryColor(this Color color, double factor)
        {
            byte Shift(byte c) => factor < 0
                ? (byte)Math.Round(c * (1 + factor))
                : (byte)Math.Round(c + (255 - c) * factor);
            factor = Math.Max(-1, Math.Min(1, factor));
            return Color.FromArgb(color.A, Shift(color.R), Shift(color.G), Shift(color.B));
        }

        /// <summary>The nearest element of type T above this one in the visual (or logical) tree, or null.</summary>
        public static T FindAncestor<T>(this object element) where T : DependencyObject
        {
            var current = element as DependencyObject;
            while (current != null)
            {
                current = current is Visual || current is System.Windows.Media.Media3D.Visual3D
                    ? VisualTreeHelper.GetParent(current) ?? LogicalTreeHelper.GetParent(current)
                    : LogicalTreeHelper.GetParent(current);
                if (current is T found)
                    return found;
            }
            return null;
        }
    }
}
