/*
 * Formats a position value as text rounded to two decimals, dropping trailing zeros only when the
 * viewer's unit is pixels. ProvideValue returns one shared instance.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace RenvaVel
{
    [ValueConversion(typeof(Double), typeof(String))] public class PositionToString : MarkupExtension, IValueConverter
    {
        private static IValueConverter _converter;

        public override Object ProvideValue(IServiceProvider serviceProvider)
        {
            return _converter == null ? _converter = new PositionToString() : _converter;
        }

        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            // Null and strings pass through unchanged; any other value must be a boxed double for
            // the cast.
            if (value == null || value is String) return value;

            // Rounds to hundredths first; e.g. 12.3456 becomes 12.35, while 12.5 shows as "12.5"
            // in pixels and "12.50" otherwise.
            Double n = Math.Round((Double)value * 100) / 100;
            if (ImageViewer.Instance.Unit == IPSxCore.Unit.Px) return string.Format("{0:0.##}", n);
            return string.Format("{0:0.00}", n);
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
