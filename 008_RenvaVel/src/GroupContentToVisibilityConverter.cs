/*
 * Multi-value converter that decides a ribbon group's visibility from its items. The group shows
 * while at least one item is not collapsed, and hides once all of them are. While the public
 * static IsStarting flag is set, every group is shown. ProvideValue returns one shared instance.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Controls.Ribbon;

namespace RenvaVel
{
    [MarkupExtensionReturnType(typeof(IMultiValueConverter))]
    public class GroupContentToVisibilityConverter : MarkupExtension, IMultiValueConverter
    {
        private static IMultiValueConverter _converter;
        /// <summary>
        /// While true, Convert skips the item check; nothing in this class sets it.
        /// </summary>
        public static Boolean IsStarting;

        public override Object ProvideValue(IServiceProvider serviceProvider)
        {
            return _converter == null ? _converter = new GroupContentToVisibilityConverter() : _converter;
        }

        public Object Convert(Object[] values, Type targetType, Object parameter, CultureInfo culture)
        {
            RibbonGroup group = values[0] as RibbonGroup;
            // The check comes before group is used, so Visible is returned even if the first value
            // is not a RibbonGroup.
            if (IsStarting) return Visibility.Visible;

            // Hidden items still count as content and only Collapsed ones are skipped; a group
            // with no items yields Collapsed.
            foreach (UIElement child in group.Items)
            {
                if (child.Visibility != Visibility.Collapsed) return Visibility.Visible;
            }
            return Visibility.Collapsed;
        }

        public Object[] ConvertBack(Object value, Type[] targetTypes, Object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
