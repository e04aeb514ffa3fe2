/*
 * WPF validation rule for group zone names that passes the zone's current name and otherwise asks
 * a caller-supplied delegate whether the candidate is unique. The delegate must return true for a
 * unique name; it is invoked on every check except the own name, so a null delegate would throw
 * there.
 */
using System;
using System.Windows.Controls;

namespace BRAROZO.ALRITO.Design2.OMR.PropertyValidation
{
  public class String_Name_IsUnique_GroupZone : ValidationRule
  {
		private string _OwnName;
		private Func<string, bool> _CheckNameIsUnique;

		public String_Name_IsUnique_GroupZone(string ownName, Func<string, bool> checkNameIsUnique)
		{
			this._OwnName = ownName;
			this._CheckNameIsUnique = checkNameIsUnique;
		}

    public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
    {
      // convert to string
      string tmpValue = (value != null ? value : String.Empty).ToString();
      // create result variable
      ValidationResult result = new ValidationResult(true, null);

      // own name is always allowed
      // otherwise use the delegate
      if ( tmpValue != this._OwnName )
      {
        if ( !this._CheckNameIsUnique(tmpValue) )
        {
          result = new ValidationResult(false, BRAROZO.ALRITO.Design2.OMR.Constants.OMR_PropertyValidationConstants.ErrorMessage_String_Name_IsNonUnique);
        }
      }

      // return the validation result
      return result;
    }
  }
}
