/*
 * WPF validation rule that fails any checkbox value containing the separator ';' from
 * SingleZoneConstants. A null value is treated as an empty string, and an empty value passes; for
 * example "a;b" fails with the separator error while "ab" passes.
 */
using System;
using System.Linq;
using System.Windows.Controls;

namespace BRAROZO.ALRITO.Design2.OMR.PropertyValidation
{
  public class String_CheckBoxValue_ContainsNoSeparator : ValidationRule
  {
    public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
    {
      // convert to string
      string tmpValue = (value != null ? value : String.Empty).ToString();
      // create result variable
      ValidationResult result = new ValidationResult(true, null);

      if ( tmpValue.Length > 0 )
      {
        bool hit = tmpValue.Any(ch => (ch == BRAROZO.ALRITO.Design2.OMR.Constants.SingleZoneConstants.SEPARATOR));

        if ( hit )
        {
          result = new ValidationResult(false, BRAROZO.ALRITO.Design2.OMR.Constants.OMR_PropertyValidationConstants.ErrorMessage_String_CheckBoxValue_ContainsSeparator);
        }
      }

      // return the validation result
      return result;
    }
  }
}
