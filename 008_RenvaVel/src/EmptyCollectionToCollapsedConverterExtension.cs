/*
 * XAML markup extension that is also a one-way converter from a collection to Visibility: Visible
 * when it has items, Collapsed otherwise. ProvideValue creates one shared instance on first use
 * and returns it for every later XAML usage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace RenvaVel
{
    [MarkupExtensionReturnType(typeof(IValueConverter))]
    [ValueConversionAttribute(typeof(ICollection), typeof(Visibility))]
    public class EmptyCollectionToCollapsedConverterExtension : MarkupExtension, IValueConverter
    {
        private static IValueConverter _converter;
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return _converter ?? (_converter = new EmptyCollectionToCollapsedConverterExtension());
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            ICollection collection = value as ICollection;
            // Null and values that do not implement ICollection are treated like an empty
            // collection, so they also collapse.
            return collection == null || collection.Count == 0 ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Converting back is not supported; a two-way binding through this converter throws
            // here.
            throw new InvalidOperationException();
        }
    }
}
