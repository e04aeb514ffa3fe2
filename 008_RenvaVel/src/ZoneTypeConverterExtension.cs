/*
 * Converts between a zone type number and its display name from ZoneNames. Forward conversion
 * accepts an int or a byte. Back conversion also parses names and returns DoNothing when a name is
 * not recognized.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;

using IdrsZone;

namespace RenvaVel
{
    [MarkupExtensionReturnType(typeof(IValueConverter))]
    [ValueConversion(typeof(byte), typeof(string))]
    public class ZoneTypeConverterExtension : MarkupExtension, IValueConverter
    {
        private static IValueConverter converter = null;

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return converter ?? (converter = new ZoneTypeConverterExtension());
        }
        
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if(value == null)
            {
                // A null value passes through unchanged, with no name lookup.
                return value;
            }
            
            // Input that is neither an int nor a byte keeps 255 and is looked up under that code.
            byte convertedValue = 255;
            if (value is int)
            {
                // In an unchecked context, the byte cast keeps only the low 8 bits, so an int of
                // 260 becomes 4.
                convertedValue = (byte)(int)(value);
            }
            else if (value is byte)
            {
                convertedValue = (byte)value;
            }
            
            return ZoneNames.GetName(convertedValue);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if(value == null)
            {
                // A null target goes back as the int 0, while the other paths return a byte.
                return 0;
            }

            byte convertedValue = 0;
            if (value is int)
            {
                // As in Convert, an int above 255 wraps when narrowed to a byte.
                convertedValue = (byte)(int)(value);
            }
            else if (value is byte)
            {
                convertedValue = (byte)value;
            }
            else
            {
                // The `as` cast gives null for anything that is not a string. If the parse fails,
                // the update is not passed on to the source.
                if (!ZoneNames.TryParse(value as string, out convertedValue))
                {
                    return Binding.DoNothing;
                }
            }

            // The result is boxed as a byte, so the source property must accept a byte.
            return convertedValue;
        }
    }
}
