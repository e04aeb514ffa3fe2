namespace RenvaVel
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using System.Windows.Markup;
    using System.Windows.Media;

    /// <summary>
    /// Node color converter extension.
    /// 
    /// </summary>
    [ValueConversion(typeof(IPSxCore.NodeColor), typeof(string))]
    public class NodeColorToStringConverterExtension : MarkupExtension, IValueConverter
    {
        private static IValueConverter _converter;

        /// <summary>
        /// When implemented in a derived class, returns an object that is set as the value of the target property for this markup extension.
        /// 
        /// </summary>
        /// <returns>
        /// The object value to set on the property where the extension is applied.
        /// </returns>
        /// <param name="serviceProvider">Object that can provide services for the markup extension.
        ///                 </param>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Every XAML use of this extension returns the same cached converter. The cache is not
            // locked, but on the UI thread that does not matter.
            return _converter ?? (_converter = new NodeColorToStringConverterExtension());
        }

        /// <summary>
        /// Converts a value.
        /// 
        /// </summary>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        /// <param name="value">The value produced by the binding source.</param><param name="targetType">The type of the binding target property.</param><param name="parameter">The converter parameter to use.</param><param name="culture">The culture to use in the converter.</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is cast straight to NodeColor, so a null or another type from the binding
            // throws instead of returning a fallback.
            return IPSxCore.ColorExtension.GetName((IPSxCore.NodeColor)value);
        }

        /// <summary>
        /// Converts a value.
        /// 
        /// </summary>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        /// <param name="value">The value that is produced by the binding target.</param><param name="targetType">The type to convert to.</param><param name="parameter">The converter parameter to use.</param><param name="culture">The culture to use in the converter.</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // These converters are one-way only, and a TwoWay binding that writes back throws.
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Node color converter extension.
    /// 
    /// </summary>
    [ValueConversion(typeof(IPSxCore.NodeColor), typeof(ImageSource))]
    public class NodeColorConverterExtension : MarkupExtension, IValueConverter
    {
        private static IValueConverter _converter;

        /// <summary>
        /// When implemented in a derived class, returns an object that is set as the value of the target property for this markup extension.
        /// 
        /// </summary>
        /// <returns>
        /// The object value to set on the property where the extension is applied.
        /// </returns>
        /// <param name="serviceProvider">Object that can provide services for the markup extension.
        ///                 </param>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // The instance is cached separately from the string converter, because each class has
            // its own static field.
            return _converter ?? (_converter = new NodeColorConverterExtension());
        }

        /// <summary>
        /// Converts a value.
        /// 
        /// </summary>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        /// <param name="value">The value produced by the binding source.</param><param name="targetType">The type of the binding target property.</param><param name="parameter">The converter parameter to use.</param><param name="culture">The culture to use in the converter.</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var color = (IPSxCore.NodeColor)value;
            // Any non-null ConverterParameter, whatever its value, selects the tree icon; only its
            // presence counts.
            if (parameter == null)
                // icon tags of the tag editor
                return IPSxCore.ColorExtension.GetTaggedIcon(color);
            // small icon in the tree
            return IPSxCore.ColorExtension.GetTagIcon(color);
        }

        /// <summary>
        /// Converts a value.
        /// 
        /// </summary>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        /// <param name="value">The value that is produced by the binding target.</param><param name="targetType">The type to convert to.</param><param name="parameter">The converter parameter to use.</param><param name="culture">The culture to use in the converter.</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only, like the string converter.
            throw new NotImplementedException();
        }
    }
}
