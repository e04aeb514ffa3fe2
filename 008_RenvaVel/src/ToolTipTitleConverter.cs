/*
 * Converts a ControlData to its ToolTipTitle for a one-way WPF binding. XAML gets it through a
 * shared markup-extension instance.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
namespace RenvaVel
{
  [MarkupExtensionReturnType(typeof (IValueConverter))]
  public class ToolTipTitleConverter : MarkupExtension, IValueConverter
  {
    private static IValueConverter _converter = null;

    /// <summary>
    /// The first use creates the instance, and later uses get the same object back.
    /// </summary>
    public override object ProvideValue(IServiceProvider serviceProvider) => (object) ToolTipTitleConverter._converter ?? (ToolTipTitleConverter._converter = new ToolTipTitleConverter());

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      ControlData c = value as ControlData;
      // Input that is not a ControlData, including null, yields null, so no title is shown.
      return c == null ? null : (object) c.ToolTipTitle;
    }

    /// <summary>
    /// Returns null, so the binding is one way.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => null;
  }
}
