/*
 * Collects user-facing validation texts as static readonly strings, grouped by the kind of value
 * checked: double, int or string. Nothing is stored per instance, so the members are read through
 * the type name.
 */
using System;

namespace BRAROZO.ALRITO.Design2.Utilities.Constants
{
    public class ErrorMessages
    {
        /// <summary>
        /// Empty public constructor; an instance gives access to nothing extra, since every member
        /// of the class is static.
        /// </summary>
        public ErrorMessages()
        {
        }

        #region Public member

        /// <summary>
        /// Static readonly rather than const, so these values are read at run time and a changed
        /// text reaches referencing assemblies without recompiling them.
        /// </summary>
        public static readonly string ErrorDuringValidation = "Error during validation";
        public static readonly string Double_ContainsNonDigitCharacters = "Only digits and a separator are allowed";
        public static readonly string Double_ConversionToDoubleFailed = "Conversion to double failed";
        /// <summary>
        /// Ends in a space so that a limit can be appended: with 100 appended it reads 'The value
        /// needs to be ≤ 100'. The Int threshold texts work the same way.
        /// </summary>
        public static readonly string Double_IsAboveThreshold = "The value needs to be ≤ ";
        public static readonly string Double_IsBelowThreshold = "The value needs to be ≥ ";
        public static readonly string Double_IsEmpty = "This field may not be empty";
        public static readonly string Double_IsNegative = "The value needs to be ≥ 0";
        public static readonly string Int_ContainsNonDigitCharacters = "Only digits are allowed";
        public static readonly string Int_ConversionToIntFailed = "Conversion to integer number failed";
        public static readonly string Int_IsAboveThreshold = "The value needs to be ≤ ";
        public static readonly string Int_IsBelowThreshold = "The value needs to be ≥ ";
        public static readonly string Int_IsEmpty = "This field may not be empty";
        public static readonly string Int_IsNegative = "The value needs to be ≥ 0";
        /// <summary>
        /// Built from two parts joined by Environment.NewLine, so the line break matches the
        /// running platform and the text shows on two lines.
        /// </summary>
        public static readonly string String_ContainsSpecialChars = "Allowed characters are:" + System.Environment.NewLine + @"a-z, A-Z, 0-9 and '_'";
        public static readonly string String_IsEmpty = "This field may not be empty";
        public static readonly string String_IsRenameTempDefaultName = "The chosen name is not allowed";
        public static readonly string String_IsNotUnique = "The chosen name already exists";
        public static readonly string String_IsNotUnique_ClassName = "The chosen name already exists";
        public static readonly string String_StartsWithNonLetter = "The first character has to be a letter";

        #endregion Public member
    }
}
