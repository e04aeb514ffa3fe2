/*
 * Turns a bound ZoneStatus value into its display name through ZoneHelper, one way only.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;
namespace RenvaVel
{
    [MarkupExtensionReturnType(typeof(IValueConverter))]
    [ValueConversion(typeof(IPSxCore.ZoneStatus), typeof(string))]
    public class ZoneStatusConverterExtension : MarkupExtension, IValueConverter
    {
        private static IValueConverter converter = null;

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Shared converter instance, created on the first ProvideValue call and reused
            // afterwards.
            return converter ?? (converter = new ZoneStatusConverterExtension());
        }
        
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                // The value is unboxed straight to ZoneStatus, so any non-null value that cannot
                // be unboxed to it throws.
                return IPSxCore.ZoneHelper.GetName((IPSxCore.ZoneStatus)value);
            }

            // A null status shows as null.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
