/*
 * Turns a zoom scale into the size of a zone control's corner handle, and hands the same cached
 * converter instance to every XAML use.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace PriroVex
{
    [System.Windows.Markup.MarkupExtensionReturnType(typeof(IValueConverter))]
    [ValueConversion(typeof(double), typeof(double))]
    public class FxScaleToZoneCtrlCornerSizeConverterExtension : System.Windows.Markup.MarkupExtension, IValueConverter
    {
        private static IValueConverter _converter = null;

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            if (_converter == null) { _converter = new FxScaleToZoneCtrlCornerSizeConverterExtension(); }
            return _converter;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed double, or the cast throws. Scale 0.5 gives 5/0.5 = 10 and
            // scale 2 gives max(2.5, 5) = 5, so the size never drops below 5.
            double scale = (double)value;

            return Math.Max(5.0 / scale, 5.0);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("The method or operation is not implemented.");
        }
    }
}
