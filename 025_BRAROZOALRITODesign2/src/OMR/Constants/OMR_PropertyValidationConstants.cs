/*
 * Error texts returned by the OMR validation rules, built once at type initialization from the
 * zone constants.
 */
namespace BRAROZO.ALRITO.Design2.OMR.Constants
{
  public class OMR_PropertyValidationConstants
  {
    /// <summary>
    /// With SEPARATOR ';' the text reads: The character ';' is not allowed.
    /// </summary>
    public static readonly string ErrorMessage_String_CheckBoxValue_ContainsSeparator = "The character '" + SingleZoneConstants.SEPARATOR + "' is not allowed";
    public static readonly string ErrorMessage_String_Name_MinNameLengthNotFulfilled = "The name needs at least " + SingleZoneConstants.MIN_NAME_LENGTH.ToString() + " characters";
    public static readonly string ErrorMessage_String_Name_IsEmptyListName = "'" + GroupZoneConstants.EMPTY_LIST_NAME + "' is not allowed";
    public static readonly string ErrorMessage_String_Name_IsNonUnique = "The chosen name already exists";
  }
}
