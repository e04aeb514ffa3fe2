/*
 * Converts a ControlData to its KeyTip for a one-way WPF binding. XAML gets it through a single
 * shared markup-extension instance.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
namespace RenvaVel
{
  [MarkupExtensionReturnType(typeof (IValueConverter))]
  public class KeyTipConverter : MarkupExtension, IValueConverter
  {
    private static IValueConverter _converter = null;

    /// <summary>
    /// The first use creates the instance, and later uses return the same object.
    /// </summary>
    public override object ProvideValue(IServiceProvider serviceProvider) => (object) KeyTipConverter._converter ?? (KeyTipConverter._converter = new KeyTipConverter());

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      ControlData c = value as ControlData;
      // Input that is not a ControlData, including null, gives null and no key tip.
      return c == null ? null : (object) c.KeyTip;
    }

    /// <summary>
    /// Returns null, so nothing flows back to the source.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => null;
  }
}
