using System;
using System.Globalization;
using System.Windows.Data;

namespace IPSxDesigner
{
    /// <summary>true to false and back (a control enabled while a box is not checked).</summary>
    [ValueConversion(typeof(bool), typeof(bool))]
    public class InverseBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !(value is bool b && b);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => !(value is bool b && b);
    }
}
