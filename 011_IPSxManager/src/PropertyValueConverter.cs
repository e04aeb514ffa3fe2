/*
 * An IValueConverter that serves a bound property from the element state store instead of its
 * binding source. Convert ignores the incoming value and returns the stored value for Target and
 * Property. It throws ArgumentException with a localized message when none exists. ConvertBack
 * pushes edits into State and returns Binding.DoNothing, so the source is never written. The
 * static helpers turn strings into typed values and back, using the property's type converter with
 * the invariant culture.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using WPFLocalizeExtension.Engine;

namespace IPSxManager
{
    //Converter to provide the property value to the bound object
    internal class PropertyValueConverter : IValueConverter
    {
        public ElementState State
        {
            get;
            set;
        }

        public DependencyObject Target
        {
            get;
            set;
        }

        public DependencyProperty Property
        {
            get;
            set;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (ElementStateOperations.HasPropertyValue(Target, Property))
            {
                return ElementStateOperations.GetPropertyValue(Target, Property);
            }

            // Reaching here means the pair was never seeded, for example by
            // PropertyStateExtension.
            throw new ArgumentException(String.Format(Babl.GetString("PropertyStateError"), Target, Property.Name));
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            State.UpdateValue(Property, value);
            // DoNothing leaves the binding source unchanged; the new value lives only in State.
            return Binding.DoNothing;
        }

        public static object ConvertFromString(Type targetType, DependencyProperty property, string stringValue)
        {
            // The descriptor is resolved for the given owner type, so that type's registration of
            // the property supplies the converter.
            var descriptor = DependencyPropertyDescriptor.FromProperty(property, targetType);
            var converter = descriptor.Converter;
            return converter.ConvertFromInvariantString(stringValue);
        }

        public static string ConvertToString(Type targetType, DependencyProperty property, object value)
        {
            var descriptor = DependencyPropertyDescriptor.FromProperty(property, targetType);
            var converter = descriptor.Converter;
            return converter.ConvertToInvariantString(value);
        }
    }
}
