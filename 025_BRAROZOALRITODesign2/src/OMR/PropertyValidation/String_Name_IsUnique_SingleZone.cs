/*
 * WPF validation rule for single zone names: the zone's current name always passes, and any other
 * candidate is handed, together with the GroupZone given at construction, to a delegate that
 * returns true when the name is unique. A null value becomes an empty string, so an empty
 * candidate still goes to the delegate unless the own name is empty.
 */
using System;
using System.Windows.Controls;

namespace BRAROZO.ALRITO.Design2.OMR.PropertyValidation
{
  public class String_Name_IsUnique_SingleZone : ValidationRule
  {
		private string _OwnName;
    private GroupZone _GroupZone;
    private Func<GroupZone, string, bool> _CheckNameIsUnique;

		public String_Name_IsUnique_SingleZone(string ownName, GroupZone groupZone, Func<GroupZone, string, bool> checkNameIsUnique)
		{
			this._OwnName = ownName;
      this._GroupZone = groupZone;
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
        if ( !this._CheckNameIsUnique(this._GroupZone, tmpValue) )
        {
          result = new ValidationResult(false, BRAROZO.ALRITO.Design2.OMR.Constants.OMR_PropertyValidationConstants.ErrorMessage_String_Name_IsNonUnique);
        }
      }

      // return the validation result
      return result;
    }
  }
}
