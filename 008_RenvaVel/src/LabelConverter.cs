/*
 * Converts a ControlData to its Label for a one-way WPF binding. It is exposed to XAML through a
 * shared markup-extension instance.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
namespace RenvaVel
{
  [MarkupExtensionReturnType(typeof (IValueConverter))]
  public class LabelConverter : MarkupExtension, IValueConverter
  {
    private static IValueConverter _converter = null;

    /// <summary>
    /// One instance is created lazily and handed to every markup use.
    /// </summary>
    public override object ProvideValue(IServiceProvider serviceProvider) => (object) LabelConverter._converter ?? (LabelConverter._converter = new LabelConverter());

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      ControlData c = value as ControlData;
      // Input that is not a ControlData, including null, yields null.
      return c == null ? null : (object) c.Label;
    }

    /// <summary>
    /// Returns null, so the binding is one way.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => null;
  }
}
