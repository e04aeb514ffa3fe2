/*
 * Builds tooltip text from a multi-binding where value[0] is a regex pattern and value[1] the text
 * to test. Either value null gives empty text, and an empty pattern gives the NoValue text. A
 * match gives the MatchFound text plus the matched substring; otherwise the result is the
 * NoMatchFound text.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Data;
using System.Windows.Markup;
using WPFLocalizeExtension.Engine;

namespace RenvaVel
{
  public class ToolTipRegexValidationConverter : MarkupExtension, IMultiValueConverter
  {
    private static ToolTipRegexValidationConverter _converter = null;

    /// <summary>
    /// One instance is created lazily and reused for every markup use.
    /// </summary>
    public override object ProvideValue(IServiceProvider serviceProvider) => (object) ToolTipRegexValidationConverter._converter ?? (ToolTipRegexValidationConverter._converter = new ToolTipRegexValidationConverter());

    public object Convert(object[] value, Type targetType, object parameter, CultureInfo culture)
    {
      // This check and the indexing sit outside the try, so they are not caught below.
      if (value[0] == null || value[1] == null)
        return "";
      string message;
      // The NoMatchFound text is fetched first so that it is the result both when nothing matches
      // and when the catch swallows an exception.
      Babl.TryGetString("NoMatchFound", out message);
      try
      {
        if (string.IsNullOrEmpty(value[0] as string))
        {
          Babl.TryGetString("NoValue", out message);
          return message;
        }
        // An invalid pattern throws here and ends in the catch. A value[1] that is not a string
        // becomes null, and Match then throws, with the same result.
        Regex regex = new Regex(value[0] as string);
        string input = value[1] as string;
        Match match = regex.Match(input);
        if (match.Success)
        {
          Babl.TryGetString("MatchFound", out message);
          // Match formats as the matched substring. For example, pattern \d+ and input ab12c give
          // the MatchFound text followed by " : 12".
          return string.Format("{0} : {1}", message, match);
        }
      }
      catch
      {
      }
      return message;
    }

    public object[] ConvertBack(
      object value,
      Type[] targetTypes,
      object parameter,
      CultureInfo culture)
    {
      // Throws, so only source-to-target bindings can use this converter.
      throw new NotSupportedException();
    }
  }
}
