/*
 * Implements a WPF validation rule that fails only when the bound value, turned into text, is
 * empty; null counts as empty, and exceptions are traced and reported as a generic error.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Diagnostics;

namespace BRAROZO.ALRITO.Design2.Utilities.PropertyValidation
{
public class Double_IsNotEmpty : ValidationRule
{
    private static void safeTrace( string source, string message )
    {
        // Writes one prefixed line to the Trace listeners so exceptions caught in Validate show up
        // in trace output.
        Trace.WriteLine( @"----- " + @"BRAROZO.ALRITO.Design2.Utilities.PropertyValidation" + @"::" + @"Double_IsNotEmpty" + @": " + source + @": " + message + Environment.NewLine );
    }

    #region Public Methods

    public override ValidationResult Validate( Object value , CultureInfo cultureInfo )
    {
        String _Text = ( value ?? string.Empty ).ToString();
        ValidationResult _Result = new ValidationResult( true , null );

        try
        {
            // Only the length is tested, so white space such as " " passes and no number parsing
            // is done.
            if ( _Text.Length <= 0 )
            {
                _Result = new ValidationResult( false , Constants.ErrorMessages.Double_IsEmpty );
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
