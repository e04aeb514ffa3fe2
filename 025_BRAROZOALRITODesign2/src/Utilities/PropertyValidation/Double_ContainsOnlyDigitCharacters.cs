/*
 * Implements a WPF validation rule that checks, character by character, whether text has the shape
 * of a decimal number in the active culture: digits plus at most one leading minus and one decimal
 * separator that is not first. Validate turns the value into text, counts non-digits, minus signs
 * and separators in one pass, then chooses a result from those counts. Any exception is written to
 * trace output by safeTrace and turned into a generic error result instead of reaching the
 * binding.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;

namespace BRAROZO.ALRITO.Design2.Utilities.PropertyValidation
{
public class Double_ContainsOnlyDigitCharacters : ValidationRule
{
    /// <summary>
    /// Writes one line to the Trace listeners, prefixed with "----- ", the namespace and the class
    /// name, so failures caught in Validate can be found in trace output.
    /// </summary>
    private static void safeTrace( string source, string message )
    {
        Trace.WriteLine(@"----- " + @"BRAROZO.ALRITO.Design2.Utilities.PropertyValidation" + @"::" + @"Double_ContainsOnlyDigitCharacters" + @": " + source + @": " + message + Environment.NewLine );
    }

    #region Public Methods

    public override ValidationResult Validate( Object value , CultureInfo cultureInfo )
    {
        // A null value becomes empty text and later fails with the empty message; any other value
        // is turned into text with its own ToString.
        String _Text = ( value ?? string.Empty ).ToString();
        String _NumberDecimalSeparator;
        String _ErrorMessage;

        // Starts as valid; every branch below can only replace it with a failing result.
        ValidationResult _Result = new ValidationResult( true , null );

        try
        {
            // The current culture's separator is the fallback, replaced by the separator of the
            // culture the binding passes in when there is one.
            _NumberDecimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

            if ( cultureInfo != null )
            {
                _NumberDecimalSeparator = cultureInfo.NumberFormat.NumberDecimalSeparator;
            }

            // The message names the separator so the user sees which sign is expected, for example
            // ',' or '.'.
            _ErrorMessage = Constants.ErrorMessages.Double_ContainsNonDigitCharacters + ". The separator sign is '" + _NumberDecimalSeparator + "'";

            if ( _Text.Length > 0 )
            {
                Boolean _ContainNonDigitChar = _Text.Any( ch => !Char.IsDigit( ch ) );
                Int32 _CounterOfNonDigitChar = 0;
                Int32 _CounterOfMinus = 0;
                Char _Char;

                Int32 _CounterOfSeparator = 0;

                for ( Int32 _Pos = 0 ; _Pos < _Text.Length ; _Pos++ )
                {
                    _Char = _Text[ _Pos ];

                    if ( Char.IsDigit( _Char ) == false )
                    {
                        _CounterOfNonDigitChar++;
                    }

                    if ( _Char.Equals( '-' ) )
                    {
                        _CounterOfMinus++;
                    }

                    // Only the first character of the separator string is compared against each
                    // character.
                    if ( _Char.Equals( _NumberDecimalSeparator[ 0 ] ) )
                    {
                        _CounterOfSeparator++;
                    }
                }

                // Text made only of digits skips all of the checks below and stays valid.
                if ( _ContainNonDigitChar == true )
                {
                    // With exactly one non-digit it must be a leading minus ("-5" passes, "5-"
                    // fails) or a separator that is not first ("5." passes, ".5" fails); any other
                    // character, such as "e", fails.
                    if ( _CounterOfNonDigitChar == 1 ) //Example: "e"
                    {
                        if ( _CounterOfMinus == 1 ) //Example: "-"
                        {
                            if ( !_Text.StartsWith( "-" ) )
                            {
                                _Result = new ValidationResult( false , _ErrorMessage );
                            }
                        }
                        else if ( _CounterOfSeparator == 1 ) //Example: "."
                        {
                            if ( _Text.StartsWith( _NumberDecimalSeparator ) ) //Example: "."
                            {
                                _Result = new ValidationResult( false , _ErrorMessage );
                            }
                        }
                        else
                        {
                            _Result = new ValidationResult( false , _ErrorMessage );
                        }
                    }
                    else if ( _CounterOfNonDigitChar == 2 )
                    {
                        //"-."
                        if ( _CounterOfMinus == 1 && _CounterOfSeparator == 1 )
                        {
                            // Two non-digits pass only as one minus and one separator with the
                            // minus first: "-1.5" passes, "1-.5" fails here.
                            if ( !_Text.StartsWith( "-" ) )
                            {
                                _Result = new ValidationResult( false , _ErrorMessage );
                            }

                            // Also rejects a separator directly after the minus, so "-.5" fails
                            // while "-0.5" passes.
                            if ( _Text.StartsWith( "-" + _NumberDecimalSeparator ) )
                            {
                                _Result = new ValidationResult( false , _ErrorMessage );
                            }
                        }
                        else
                        {
                            // Any other pair of non-digits fails, for example two separators in
                            // "1.2.3".
                            _Result = new ValidationResult( false , _ErrorMessage );
                        }
                    }
                    else if ( _CounterOfNonDigitChar > 2 )
                    {
                        // Three or more non-digits always fail, for example "-1.2.3".
                        _Result = new ValidationResult( false , _ErrorMessage );
                    }
                }
            }
            else
            {
                // Empty text gets the dedicated empty message rather than the separator message.
                _Result = new ValidationResult( false , Constants.ErrorMessages.Double_IsEmpty );
            }
        }
        catch ( Exception ex )
        {
            // Any exception in the checks above is traced and reported as a failed validation with
            // the generic message instead of being thrown to the binding.
            safeTrace( @"Validate(object value, CultureInfo cultureInfo)" , "exception occurs\r\n" + ex.ToString() );

            return new ValidationResult( false , Constants.ErrorMessages.ErrorDuringValidation );
        }

        return _Result;
    }

    #endregion
}

}
