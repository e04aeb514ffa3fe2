/*
 * Multi-binding counterpart of the zone color converter. It reads a zone type byte and a selection
 * flag from a MultiBinding and passes them, with the parameter's modifier flags, to
 * ZoneColorConverterExtension.GetBrush.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;

namespace RenvaVel
{
    [MarkupExtensionReturnType(typeof(IMultiValueConverter))]
    public class ZoneColorMultiConverterExtension : MarkupExtension, IMultiValueConverter
    {
        private static IMultiValueConverter converter = null;

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return converter ?? (converter = new ZoneColorMultiConverterExtension());
        }

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            ColorModifier modifier = ColorModifier.None;

            // The parameter words map to flags in the same way as in the single-value converter,
            // so both converters give the same brush for the same inputs.
            if (Equals(parameter, "stroke") || Equals(parameter, "outline"))
                modifier |= ColorModifier.Outline;
            if (Equals(parameter, "opaque"))
                modifier |= ColorModifier.Opaque;
            if (Equals(parameter, "hatch"))
                modifier |= ColorModifier.Hatch;

            // values[0] must be a boxed byte zone type and values[1] a bool selection flag, in
            // that order. If values[0] is a byte and only one value is bound, reading values[1]
            // throws.
            if(values[0] is byte)
            {
                byte type = (byte)values[0];
                if(values[1] is bool)
                {
                    bool selected = (bool)values[1];
                    return ZoneColorConverterExtension.GetBrush(type, modifier, selected);
                }
            }

            // Any other shape of input, such as an int zone or an unset selection value, yields
            // null, so no brush is applied.
            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
