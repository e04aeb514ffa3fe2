/*
 * Converts a ControlData to its HasToolTip flag for a one-way WPF binding. XAML gets it through a
 * shared markup-extension instance.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
namespace RenvaVel
{
  [MarkupExtensionReturnType(typeof (IValueConverter))]
  public class HasToolTipConverter : MarkupExtension, IValueConverter
  {
    private static IValueConverter _converter = null;

    /// <summary>
    /// One instance is created lazily and reused for every markup use.
    /// </summary>
    public override object ProvideValue(IServiceProvider serviceProvider) => (object) HasToolTipConverter._converter ?? (HasToolTipConverter._converter = new HasToolTipConverter());

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      ControlData c = value as ControlData;
      // The result is always a boxed bool, never null: any input that is not a ControlData yields
      // false.
      return c != null && c.HasToolTip;
    }

    /// <summary>
    /// Returns null, so the binding is one way.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => null;
  }
}
