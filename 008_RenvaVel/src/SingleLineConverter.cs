/*
 * Converter that flattens text onto one line by removing the environment's newline sequence.
 * Non-string values, including null, pass through unchanged, and ProvideValue returns one shared
 * instance.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace RenvaVel
{
    [MarkupExtensionReturnType(typeof(IValueConverter))]
    public class SingleLineConverter : MarkupExtension, IValueConverter
    {
        private static IValueConverter _converter;

        public override Object ProvideValue(IServiceProvider serviceProvider)
        {
            return _converter ?? (_converter = new SingleLineConverter());
        }

        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            String s = value as String;
            if (s == null) return value;
            // Only the full Environment.NewLine sequence is removed, so on Windows a lone "\n" or
            // "\r" stays; e.g. "a\r\nb" becomes "ab".
            return s.Replace(Environment.NewLine, "");
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
