// Stand-in for WPFLocalizeExtension (a localisation library): the resource-table provider, of which the XAML
// sets only the name of the default table.
using System.Windows;

namespace WPFLocalizeExtension.Providers
{
    public static class ResxLocalizationProvider
    {
        /// <summary>The name of the string table a control's keys are looked up in.</summary>
        public static readonly DependencyProperty DefaultDictionaryProperty =
            DependencyProperty.RegisterAttached("DefaultDictionary", typeof(string), typeof(ResxLocalizationProvider));

        public static string GetDefaultDictionary(DependencyObject obj) => (string)obj.GetValue(DefaultDictionaryProperty);

        public static void SetDefaultDictionary(DependencyObject obj, string value) => obj.SetValue(DefaultDictionaryProperty, value);
    }
}
