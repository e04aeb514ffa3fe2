/*
 * Implements a WPF validation rule that passes text parsing as an Int32 of zero or more. Empty
 * text, parse failure and negative numbers each get their own message, and exceptions are traced
 * and reported as a generic error.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Diagnostics;

namespace BRAROZO.ALRITO.Design2.Utilities.PropertyValidation
{
public class Int_IsPositiveOrZero : ValidationRule
{
    private static void safeTrace( string source, string message )
    {
        // Writes one prefixed line to the Trace listeners so exceptions caught in Validate show up
        // in trace output.
        Trace.WriteLine( @"----- " + @"BRAROZO.ALRITO.Design2.Utilities.PropertyValidation" + @"::" + @"Int_IsPositiveOrZero" + @": " + source + @": " + message + Environment.NewLine );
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
                Int32 _Number;

                // Parses with integer style and the current culture whatever culture is passed in;
                // values outside Int32 range fail as a conversion error.
                if ( Int32.TryParse( _Text , out _Number ) == false )
                {
                    _Result = new ValidationResult( false , Constants.ErrorMessages.Int_ConversionToIntFailed );
                }
                else
                {
                    // Zero passes, so "0" and "-0" are valid while "-1" fails.
                    if ( _Number < 0 )
                    {
                        _Result = new ValidationResult( false , Constants.ErrorMessages.Int_IsNegative );
                    }
                }
            }
            else
            {
                _Result = new ValidationResult( false , Constants.ErrorMessages.Int_IsEmpty );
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
