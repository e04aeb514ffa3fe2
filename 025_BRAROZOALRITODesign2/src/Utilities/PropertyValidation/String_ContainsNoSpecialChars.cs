/*
 * Implements a WPF validation rule that accepts only letters, digits and underscores; empty text
 * fails with the empty-string message, and exceptions are traced and reported as a generic error.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;

namespace BRAROZO.ALRITO.Design2.Utilities.PropertyValidation
{
public class String_ContainsNoSpecialChars : ValidationRule
{
    private static void safeTrace( string source, string message )
    {
        // Writes one prefixed line to the Trace listeners so exceptions caught in Validate show up
        // in trace output.
        Trace.WriteLine( @"----- " + @"BRAROZO.ALRITO.Design2.Utilities.PropertyValidation" + @"::" + @"String_ContainsNoSpecialChars" + @": " + source + @": " + message + Environment.NewLine );
    }

    #region Public Methods

    public override ValidationResult Validate( Object value , CultureInfo cultureInfo )
    {
        String _Text = ( value ?? string.Empty ).ToString();
        ValidationResult _Result = new ValidationResult( true , null );

        try
        {
            if ( _Text.Length > 0 )
            {
                // Char.IsLetterOrDigit covers Unicode letters and digits, so "Größe_1" passes,
                // while "a b" and "a-b" fail on the space and the hyphen.
                if ( _Text.Any( ch => ( !Char.IsLetterOrDigit( ch ) ) && ch != '_' ) )
                {
                    _Result = new ValidationResult( false , Constants.ErrorMessages.String_ContainsSpecialChars );
                }
            }
            else
            {
                // Null input ends here, because it was turned into empty text above.
                _Result = new ValidationResult( false , Constants.ErrorMessages.String_IsEmpty );
            }
        }
        catch ( Exception ex )
        {
            safeTrace( @"Validate(object value, CultureInfo cultureInfo)" , "exception occurs\r\n" + ex.ToString() );

            return new ValidationResult( false , Constants.ErrorMessages.ErrorDuringValidation );
        }

        return _Result;
    }

    #endregion
}

}
