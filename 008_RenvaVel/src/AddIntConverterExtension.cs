/*
 * Markup-extension converter that shifts an integer binding by an offset given as the converter
 * parameter string. It adds the offset toward the target and subtracts it on the way back, so the
 * two directions undo each other.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace RenvaVel
{
    [MarkupExtensionReturnType(typeof(IValueConverter))]
    [ValueConversion(typeof(Int32), typeof(Int32))] 
    public class AddIntConverterExtension : MarkupExtension, IValueConverter
    {
        private static IValueConverter _converter;

        public override Object ProvideValue(IServiceProvider serviceProvider)
        {
            // Every use in markup gets the same lazily created instance from the static field; the
            // converter has no instance fields, so one instance serves all bindings.
            return _converter ?? (_converter = new AddIntConverterExtension());
        }

        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            // Example: value 4 with parameter "3" gives 7, and ConvertBack turns 7 back into 4.
            return ((Int32) value) + Int32.Parse(parameter as String);
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            return ((Int32) value) - Int32.Parse(parameter as String);
        }
    }
}
