/*
 * Converter that splits an available width into equal item widths. It fits as many whole items of
 * the minimal width given as parameter as the width allows, then stretches them to fill the width
 * exactly. ProvideValue hands out one shared instance.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace RenvaVel
{
    [MarkupExtensionReturnType(typeof(IValueConverter))]
    [ValueConversion(typeof(Double), typeof(Double))]
    public class AvailableWidthToItemWidthConverterExtension : MarkupExtension, IValueConverter
    {
        private static IValueConverter _converter;

        public override Object ProvideValue(IServiceProvider serviceProvider)
        {
            return _converter ?? (_converter = new AvailableWidthToItemWidthConverterExtension());
        }

        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            // NaN is returned when value or parameter is null, or when either one's text fails to
            // parse as a double.
            Double itemWidth = Double.NaN;

            if (value != null && parameter != null)
            {
                Double availableWidth = Double.NaN;
                Double minimalItemWidth = Double.NaN;

                if (Double.TryParse(value.ToString(), out availableWidth) && Double.TryParse(parameter.ToString(), out minimalItemWidth))
                {
                    // The cast truncates so only whole items count; e.g. width 350 and minimum 100
                    // give 3 items of about 116.67 each.
                    Int32 itemCount = (Int32)(availableWidth / minimalItemWidth);
                    itemWidth = availableWidth / itemCount;
                }
            }
            return itemWidth;
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            // Conversion runs one way only; null is returned for the reverse direction.
            return null;
        }
    }
}
