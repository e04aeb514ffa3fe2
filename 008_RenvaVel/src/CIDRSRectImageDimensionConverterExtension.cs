/*
 * Formats the width and height of a bound IpsRect as text for the currently selected image, using
 * the shared unit and dimension format options. ToRect converts the rectangle into the chosen unit
 * using the image's info.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;

using IPSxCore;

namespace RenvaVel
{
    [MarkupExtensionReturnType(typeof(IValueConverter))]
    [ValueConversion(typeof(IpsRect), typeof(string))]
    public class CIDRSRectImageDimensionConverterExtension : MarkupExtension, IValueConverter
    {
        private static IValueConverter converter = null;

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // The first ProvideValue call creates one shared instance and stores it in the static
            // field, so later uses of the extension in XAML get that same converter.
            return converter ?? (converter = new CIDRSRectImageDimensionConverterExtension());
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var image = Selection.Instance.CurrentImage;
            if (image != null && value != null)
            {
                // Casting to IpsRect means any non-null value of another type throws
                // InvalidCastException here.
                var rect = ((IpsRect)value).ToRect(Options.Unit, image.Info);
                return String.Format(Options.DimensionFormat, rect.Width, rect.Height);
            }
            // With no selected image or a null value, Binding.DoNothing stops the binding from
            // transferring a value, so the target keeps its current text.
            return System.Windows.Data.Binding.DoNothing;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
