/*
 * Implements a WPF validation rule that accepts digits with at most one non-digit character, which
 * must be a leading minus. Validate counts the non-digit characters, then decides from that count
 * and the first character. Empty text fails with its own message, and exceptions are traced and
 * reported as a generic error.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;

namespace BRAROZO.ALRITO.Design2.Utilities.PropertyValidation
{
public class Int_ContainsOnlyDigitCharacters : ValidationRule
{
    private static void safeTrace( string source, string message )
    {
        // Writes one prefixed line to the Trace listeners so exceptions caught in Validate show up
        // in trace output.
        Trace.WriteLine( @"----- " + @"BRAROZO.ALRITO.Design2.Utilities.PropertyValidation" + @"::" + @"Int_ContainsOnlyDigitCharacters" + @": " + source + @": " + message + Environment.NewLine );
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
                // Char.IsDigit accepts any Unicode decimal digit, not only 0 to 9.
                Boolean _ContainNonDigitChar = _Text.Any( ch => !Char.IsDigit( ch ) );
                Int32 _CounterOfNonDigitChar = 0;

                for ( Int32 _Pos = 0 ; _Pos < _Text.Length ; _Pos++ )
                {
                    if ( Char.IsDigit( _Text[ _Pos ] ) == false )
                    {
                        _CounterOfNonDigitChar++;
                    }
                }

                // One non-digit passes only as a leading minus: "-42" passes, while "4-2" and "4a"
                // fail.
                if ( _ContainNonDigitChar == true && _CounterOfNonDigitChar == 1 ) //Example: Char '-'
                {
                    if ( !_Text.StartsWith( "-" ) )
                    {
                        _Result = new ValidationResult( false , Constants.ErrorMessages.Int_ContainsNonDigitCharacters );
                    }
                }
                else if ( _ContainNonDigitChar == true && _CounterOfNonDigitChar > 1 )
                {
                    // Two or more non-digits always fail, for example "--1" or "-1.5".
                    _Result = new ValidationResult( false , Constants.ErrorMessages.Int_ContainsNonDigitCharacters );
                }
            }
            else
            {
                // Null input ends here too, because it was turned into empty text above.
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
