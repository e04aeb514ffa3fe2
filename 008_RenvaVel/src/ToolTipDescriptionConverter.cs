/*
 * Converts a ControlData to its ToolTipDescription for a one-way WPF binding. XAML gets it through
 * a single shared markup-extension instance.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
namespace RenvaVel
{
  [MarkupExtensionReturnType(typeof (IValueConverter))]
  public class ToolTipDescriptionConverter : MarkupExtension, IValueConverter
  {
    private static IValueConverter _converter = null;

    /// <summary>
    /// The first use creates the instance, and every later use returns that same object.
    /// </summary>
    public override object ProvideValue(IServiceProvider serviceProvider) => (object) ToolTipDescriptionConverter._converter ?? (ToolTipDescriptionConverter._converter = new ToolTipDescriptionConverter());

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      ControlData c = value as ControlData;
      // Input that is not a ControlData, including null, gives null, so no description is shown.
      return c == null ? null : (object) c.ToolTipDescription;
    }

    /// <summary>
    /// Returns null, so the binding is one way.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => null;
  }
}
