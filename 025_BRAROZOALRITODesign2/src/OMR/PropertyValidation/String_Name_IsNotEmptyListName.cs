/*
 * WPF validation rule that fails a name equal to the placeholder "-----", the same text as
 * GroupZoneConstants.EMPTY_LIST_NAME quoted by its error message. The comparison is exact and
 * case-sensitive, so "----" passes.
 */
using System;
using System.Windows.Controls;

namespace BRAROZO.ALRITO.Design2.OMR.PropertyValidation
{
  public class String_Name_IsNotEmptyListName : ValidationRule
  {
    public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
    {
      // convert to string
      string tmpValue = (value != null ? value : String.Empty).ToString();
      // create result variable
      ValidationResult result = new ValidationResult(true, null);

      if ( tmpValue == "-----" )
      {
        result = new ValidationResult(false, BRAROZO.ALRITO.Design2.OMR.Constants.OMR_PropertyValidationConstants.ErrorMessage_String_Name_IsEmptyListName);
      }

      // return the validation result
      return result;
    }
  }
}
