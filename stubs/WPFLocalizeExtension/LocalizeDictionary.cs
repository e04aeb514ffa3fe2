// Stand-in for WPFLocalizeExtension (a localisation library): the dictionary the XAML and code ask for texts,
// answering through Babl.
using System.Windows;

namespace WPFLocalizeExtension.Engine
{
    public class LocalizeDictionary
    {
        public static LocalizeDictionary Instance { get; } = new LocalizeDictionary();

        /// <summary>The culture a designer shows the texts in (design time only).</summary>
        public static readonly DependencyProperty DesignCultureProperty =
            DependencyProperty.RegisterAttached("DesignCulture", typeof(string), typeof(LocalizeDictionary));

        public static string GetDesignCulture(DependencyObject obj) => (string)obj.GetValue(DesignCultureProperty);

        public static void SetDesignCulture(DependencyObject obj, string value) => obj.SetValue(DesignCultureProperty, value);

        public string GetString(string key) => Babl.GetString(key);
    }
}
