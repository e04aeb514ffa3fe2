/*
 * Converts between a Patch value and its display name in both binding directions. Forward
 * conversion accepts a Patch or anything whose text TryParseType can read. Back conversion also
 * accepts a plain int.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;

using IdrsPatch;

namespace RenvaVel
{
    [MarkupExtensionReturnType(typeof(IValueConverter))]
    [ValueConversion(typeof(int), typeof(string))]
    public class PatchTypeConverterExtension : MarkupExtension, IValueConverter
    {
        private static IValueConverter converter = null;

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return converter ?? (converter = new PatchTypeConverterExtension());
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if(value == null)
            {
                // A null source value shows as null, with no name lookup.
                return null;
            }
            
            Patch type = 0;
            if (value is Patch)
            {
                type = (Patch)value;
            } else
            {
                // Any value that is not a Patch is turned into text first and then parsed by
                // TryParseType.
                type = value.ToString().TryParseType();
            }

            return type.GetName();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if(value == null)
            {
                // A null target value goes back to the source as the int 0, not as a Patch.
                return 0;
            }

            Patch type = 0;
            if (value is Patch)
            {
                type = (Patch)value;
            }
            else if (value is int)
            {
                // An int is cast straight to Patch without checking that the number matches a
                // defined member.
                type = (Patch)((int)value);
            }
            else
            {
                // Any value that is neither a Patch nor an int is cast to string, so a value of
                // another type throws InvalidCastException here.
                type = ((string)value).TryParseType();
            }

            return type;
        }
    }
}
