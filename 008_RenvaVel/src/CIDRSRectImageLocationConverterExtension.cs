/*
 * Formats the X and Y position of a bound IpsRect as text for the currently selected image.
 * Inverted rectangles are skipped before they reach the unit conversion, and the shared location
 * format and unit options are used.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;

using IPSxCore;

namespace RenvaVel
{
    [MarkupExtensionReturnType(typeof(IValueConverter))]
    [ValueConversion(typeof(IpsRect), typeof(string))]
    public class CIDRSRectImageLocationConverterExtension : MarkupExtension, IValueConverter
    {
        private static IValueConverter converter = null;

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Lazily creates one converter instance that every XAML use of the extension shares.
            return converter ?? (converter = new CIDRSRectImageLocationConverterExtension());
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var image = Selection.Instance.CurrentImage;
            if (image != null && value != null)
            {
                var rect = (IpsRect)value;
                // An inverted rectangle returns DoNothing, so the shown location stays as it was.
                // For example, Top 50 with Bottom 20 is inverted.
                if (rect.Top > rect.Bottom || rect.Left > rect.Right)
                {
                    return System.Windows.Data.Binding.DoNothing;
                }
                else
                {
                    // Only after the orientation check does the rectangle go through ToRect with
                    // the unit option and the image's info.
                    var convertedRect = rect.ToRect(Options.Unit,image.Info);
                    return String.Format(Options.LocationFormat, convertedRect.X, convertedRect.Y);
                }
            }
            // If no image is selected or the value is null, the target is likewise left unchanged.
            return System.Windows.Data.Binding.DoNothing;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
