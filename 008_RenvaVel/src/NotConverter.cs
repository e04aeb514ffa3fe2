using System;
using System.Globalization;
using System.Windows.Data;

namespace RenvaVel
{
    /// <summary>Negates a bool (both ways); anything else gives false.</summary>
    public class NotConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !(value is bool b && b);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => !(value is bool b && b);
    }
}
