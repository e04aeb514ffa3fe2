/*
 * XAML markup extension converter that collapses an element when its value converts to integer
 * zero and shows it otherwise; ProvideValue returns one shared instance created on first use.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace RenvaVel
{
    [MarkupExtensionReturnType(typeof(IValueConverter))]
    [ValueConversionAttribute(typeof(object), typeof(Visibility))]
    public class ZeroToCollapsedConverterExtension : MarkupExtension, IValueConverter
    {
        private static IValueConverter _converter;
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return _converter ?? (_converter = new ZeroToCollapsedConverterExtension());
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            IConvertible converible = value as IConvertible;
            // Null and non-IConvertible values collapse. ToInt32 with a null provider uses the
            // current culture, so the string "0" collapses, a double 0.4 rounds to 0 and
            // collapses, and a non-numeric string makes ToInt32 throw.
            var result = converible == null || converible.ToInt32(null) == 0 ? Visibility.Collapsed : Visibility.Visible;
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only a Visibility can be converted back; it is reduced to a boolean, with Visible as
            // true, and passed on with the target type to
            // ZeroToBooleanConverterExtension.ConvertBack.
            if(!(value is Visibility))
                return null;
            return ZeroToBooleanConverterExtension.ConvertBack(((Visibility)value) == Visibility.Visible, targetType);
        }
    }
}
