/*
 * Converts a ControlData to its Command for a one-way WPF binding. XAML uses it as a markup
 * extension.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace RenvaVel
{
    [MarkupExtensionReturnType(typeof(IValueConverter))]
    public class CommandConverter : MarkupExtension, IValueConverter
    {
        private static IValueConverter _converter = null;

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // The first use creates the instance, and every later use, from any XAML, gets that
            // same object back.
            return _converter ?? (_converter = new CommandConverter());
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ControlData controlData = value as ControlData;
            // Input that is not a ControlData, null included, becomes null here, so the target
            // gets no command.
            return controlData?.Command;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Nothing is converted back, so the binding only works from source to target.
            return null;
        }
    }
}
