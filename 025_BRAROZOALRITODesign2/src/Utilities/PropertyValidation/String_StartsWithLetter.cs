/*
 * Implements a WPF validation rule that requires the first character to be a letter; empty text
 * fails with the empty-string message, and exceptions are traced and reported as a generic error.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Diagnostics;

namespace BRAROZO.ALRITO.Design2.Utilities.PropertyValidation
{
public class String_StartsWithLetter : ValidationRule
{
    private static void safeTrace( string source, string message )
    {
        // Writes one prefixed line to the Trace listeners so exceptions caught in Validate show up
        // in trace output.
        Trace.WriteLine( @"----- " + @"BRAROZO.ALRITO.Design2.Utilities.PropertyValidation" + @"::" + @"String_StartsWithLetter" + @": " + source + @": " + message + Environment.NewLine );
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
                // Only the first character is checked, using Unicode letter rules: "abc1" passes,
                // while "_abc" and "1abc" fail.
                if ( !Char.IsLetter( _Text[ 0 ] ) )
                {
                    _Result = new ValidationResult( false , Constants.ErrorMessages.String_StartsWithNonLetter );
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
