/*
 * Converter that turns a unit enum value into a short display label and passes null and strings
 * through untouched. ProvideValue returns one shared instance.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using IPSxCore;

namespace RenvaVel
{
    [ValueConversion(typeof(Unit), typeof(String))] public class UnitToShortString : MarkupExtension, IValueConverter
    {
        private static IValueConverter _converter;

        public override Object ProvideValue(IServiceProvider serviceProvider)
        {
            return _converter == null ? _converter = new UnitToShortString() : _converter;
        }

        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            // The string check lets a value that is already text pass through without the enum
            // cast failing.
            if (value == null || value is String) return value;

            IPSxCore.Unit u = (IPSxCore.Unit)value;
            switch (u)
            {
                case IPSxCore.Unit.Px:
                    return "Px";
                case IPSxCore.Unit.Cm:
                    return "Cm";
                case IPSxCore.Unit.Inch:
                    return "Inch";
            }
            // Any unit not listed above gets the "Cm" label by default.
            return "Cm";
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
