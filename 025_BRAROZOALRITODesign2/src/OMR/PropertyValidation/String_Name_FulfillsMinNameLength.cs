/*
 * WPF validation rule that fails a name shorter than SingleZoneConstants.MIN_NAME_LENGTH. Null is
 * converted to an empty string first, so with the minimum of 1 both null and "" fail, while any
 * single character, even a space, passes.
 */
using System;
using System.Windows.Controls;

namespace BRAROZO.ALRITO.Design2.OMR.PropertyValidation
{
  public class String_Name_FulfillsMinNameLength : ValidationRule
  {
    public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
    {
      // convert to string
      string tmpValue = (value != null ? value : String.Empty).ToString();
      // create result variable
      ValidationResult result = new ValidationResult(true, null);

      if ( tmpValue.Length < BRAROZO.ALRITO.Design2.OMR.Constants.SingleZoneConstants.MIN_NAME_LENGTH )
      {
        result = new ValidationResult(false, BRAROZO.ALRITO.Design2.OMR.Constants.OMR_PropertyValidationConstants.ErrorMessage_String_Name_MinNameLengthNotFulfilled);
      }

      // return the validation result
      return result;
    }
  }
}
