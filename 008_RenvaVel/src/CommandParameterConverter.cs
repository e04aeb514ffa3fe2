/*
 * Converts a ControlData to its CommandParameter for a one-way WPF binding. Every XAML use shares
 * one lazily created instance.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
namespace RenvaVel
{
  [MarkupExtensionReturnType(typeof (IValueConverter))]
  public class CommandParameterConverter : MarkupExtension, IValueConverter
  {
    private static IValueConverter _converter = null;

    /// <summary>
    /// The cached instance is created on first use and returned to every later markup use.
    /// </summary>
    public override object ProvideValue(IServiceProvider serviceProvider) => (object) CommandParameterConverter._converter ?? (CommandParameterConverter._converter = new CommandParameterConverter());

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      ControlData c = value as ControlData;
      // A value that is not a ControlData, or null, gives a null parameter.
      return c == null ? null : c.CommandParameter;
    }

    /// <summary>
    /// Returns null, so no value is passed back to the source.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => null;
  }
}
