/*
 * Formats double binding values as text with two decimal places and parses edited text back into a
 * double. Used as a XAML markup extension, it always hands out the single shared converter
 * instance from Instance.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace RenvaVel
{
    [ValueConversion(typeof(double), typeof(string))]
    public class DoubleRoundToStringConverterExtension : MarkupExtension, IValueConverter
    {
        private static IValueConverter _converter;

        /// <summary>
        /// The converter is created on first access and then reused by every ProvideValue call.
        /// </summary>
        public static IValueConverter Instance => _converter ?? (_converter = new DoubleRoundToStringConverterExtension());

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return Instance;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || value is string)
            {
                return value;
            }
            double? v = value as double?;
            // For example, 3.14159 becomes "3.14". Non-double values fall back to ToString, and
            // the culture argument is not used here.
            return v.HasValue ? $"{v.Value:0.00}" : value.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only an exact double target type is accepted, so a double? target also gets null.
            if (value == null || targetType != typeof(double))
            {
                return null;
            }
            // Text such as "abc" fails to parse and yields null.
            if (double.TryParse(value.ToString(), out var res))
            {
                return res;
            }
            return null;
        }
    }
}
