/*
 * Shows the left edge of a bound IpsRect as text in the user's chosen unit, computed against the
 * selected image's info.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;

using IPSxCore;

namespace RenvaVel
{
    [MarkupExtensionReturnType(typeof(IValueConverter))]
    [ValueConversion(typeof(IpsRect), typeof(string))]
    public class CIDRSRectImageToXConverterExtension : MarkupExtension, IValueConverter
    {
        private static IValueConverter converter = null;

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Shared converter instance, created on the first ProvideValue call and reused
            // afterwards.
            return converter ?? (converter = new CIDRSRectImageToXConverterExtension());
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var image = Selection.Instance.CurrentImage;
            if (image != null && value != null)
            {
                int type = ((IpsRect)value).Left;
                // Only Left is read, so the X text follows the rectangle's left edge through
                // CentiInchTo and Options.Format.
                return String.Format(Options.Format, image.Info.CentiInchTo(type, Options.Unit));
            }
            // Without a selected image or a value, DoNothing leaves the target untouched.
            return System.Windows.Data.Binding.DoNothing;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
