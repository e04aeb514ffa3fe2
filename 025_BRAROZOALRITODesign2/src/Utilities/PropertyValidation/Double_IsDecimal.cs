/*
 * Implements a WPF validation rule that passes when text parses as a Double, using the binding's
 * culture when one is given and the current culture otherwise; exceptions are traced and turned
 * into a generic error result.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Diagnostics;

namespace BRAROZO.ALRITO.Design2.Utilities.PropertyValidation
{
public class Double_IsDecimal : ValidationRule
{
    private static void safeTrace( string source, string message )
    {
        // Writes one prefixed line to the Trace listeners so exceptions caught in Validate show up
        // in trace output.
        Trace.WriteLine( @"----- " + @"BRAROZO.ALRITO.Design2.Utilities.PropertyValidation" + @"::" + @"Double_IsDecimal" + @": " + source + @": " + message + Environment.NewLine );
    }

    #region Public Methods

    public override ValidationResult Validate( Object value , CultureInfo cultureInfo )
    {
        // Null becomes empty text, and empty text skips parsing entirely, so this rule accepts an
        // empty field.
        String _Text = ( value ?? string.Empty ).ToString();
        ValidationResult _Result = new ValidationResult( true , null );

        try
        {
            if ( _Text.Length > 0 )
            {
                Boolean _TryParseResult;

                if ( cultureInfo != null )
                {
                    Double _Temp;
                    // NumberStyles.Number allows a sign, a decimal point, thousands separators and
                    // surrounding white space but no exponent, so "1e3" fails on this path.
                    NumberStyles _NumberStyles = NumberStyles.Number;

                    _TryParseResult = Double.TryParse( _Text , _NumberStyles , cultureInfo , out _Temp );
                }
                else
                {
                    Double _Temp;

                    // The overload without a culture parses with the current culture and also
                    // accepts an exponent, so "1e3" passes on this path.
                    _TryParseResult = Double.TryParse( _Text , out _Temp );
                }

                if ( _TryParseResult == false )
                {
                    // The parsed number is discarded; only success or failure matters here.
                    _Result = new ValidationResult( false , Constants.ErrorMessages.Double_ConversionToDoubleFailed );
                }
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
