/*
 * XAML markup extension acting as a multi-value converter that shows an element only when every
 * bound value counts as present. ProvideValue creates one shared instance on first use and returns
 * it for every later XAML usage.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace RenvaVel
{
    [MarkupExtensionReturnType(typeof(IMultiValueConverter))]
    [ValueConversion(typeof(object), typeof(Visibility))]
    public class OrNullToCollapsedConverterExtension : MarkupExtension, IMultiValueConverter
    {
        private static IMultiValueConverter _converter;
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return _converter ?? (_converter = new OrNullToCollapsedConverterExtension());
        }

        #region IMultiValueConverter Members
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Values are checked in order, and the first empty one collapses the element: null, an
            // empty string, DateTime.MinValue, false or an int 0. Values of other types count as
            // present, so a double 0.0 or a long 0 does not collapse.
            foreach(var value in values)
            {
                if(value == null)
                    return Visibility.Collapsed;
                if(value is string && string.IsNullOrEmpty(value as string))
                    return Visibility.Collapsed;
                if(value is DateTime && (DateTime)value == DateTime.MinValue)
                    return Visibility.Collapsed;
                if(value is bool && !((bool)value))
                    return Visibility.Collapsed;
                if(value is int && (int)value == 0)
                    return Visibility.Collapsed;
            }
            // An empty values array also yields Visible.
            return Visibility.Visible;
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new InvalidOperationException();
        }
        #endregion
    }
}
