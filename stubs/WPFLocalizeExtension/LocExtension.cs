// Stand-in for WPFLocalizeExtension (a localisation library): the {Loc Key} markup extension of the XAML,
// giving Babl's text of the key, or of the bound value where Path is set.
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using WPFLocalizeExtension.Engine;

[assembly: XmlnsDefinition("http://wpflocalizeextension.codeplex.com", "WPFLocalizeExtension.Extensions")]
[assembly: XmlnsDefinition("http://wpflocalizeextension.codeplex.com", "WPFLocalizeExtension.Engine")]
[assembly: XmlnsDefinition("http://wpflocalizeextension.codeplex.com", "WPFLocalizeExtension.Providers")]

namespace WPFLocalizeExtension.Extensions
{
    [MarkupExtensionReturnType(typeof(object))]
    public class LocExtension : MarkupExtension, IValueConverter
    {
        public LocExtension() { }

        public LocExtension(string key)
        {
            Key = key;
        }

        [ConstructorArgument("key")]
        public string Key { get; set; }

        /// <summary>A binding path whose value is the key (e.g. "." for the data item itself).</summary>
        public string Path { get; set; }

        /// <summary>The value shown while the binding gives nothing.</summary>
        public string FallbackValue { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            if (string.IsNullOrEmpty(Path))
                return Babl.GetString(Key);
            var binding = new Binding(Path) { Converter = this, FallbackValue = FallbackValue };
            return binding.ProvideValue(serviceProvider);
        }

        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value == null ? FallbackValue : Babl.GetString(value.ToString());

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
