/*
 * Implements a WPF validation rule that parses text as a Double and checks it against inclusive
 * bounds fixed at construction. Validate parses with the binding's culture when given, reports a
 * parse failure, then compares with the lower bound first and the upper bound second. Empty text
 * fails with its own message, and any exception is traced and reported as a generic error.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Diagnostics;

namespace BRAROZO.ALRITO.Design2.Utilities.PropertyValidation
{
public class Double_IsInRange : ValidationRule
{
    #region Constructors and Destructors

    /// <summary>
    /// The bounds are stored without checking their order; if lower exceeds upper, every parsed
    /// number fails one of the two comparisons.
    /// </summary>
    public Double_IsInRange( Double lowerBoundary , Double upperBoundary )
        : base()
    {
        _LowerBoundary = lowerBoundary;
        _UpperBoundary = upperBoundary;
    }

    #endregion

    #region Private Methods

    private static void safeTrace( string source, string message )
    {
        // Writes one prefixed line to the Trace listeners so exceptions caught in Validate show up
        // in trace output.
        Trace.WriteLine( @"----- " + @"BRAROZO.ALRITO.Design2.Utilities.PropertyValidation" + @"::" + @"Double_IsInRange" + @": " + source + @": " + message + Environment.NewLine );
    }

    #endregion

    #region Public Methods

    public override ValidationResult Validate( Object value , CultureInfo cultureInfo )
    {
        String _Text = ( value ?? string.Empty ).ToString();
        ValidationResult _Result = new ValidationResult( true , null );

        try
        {
            if ( _Text.Length > 0 )
            {
                Boolean _TryParseResult;
                Double _Double;

                if ( cultureInfo != null )
                {
                    NumberStyles _NumberStyles = NumberStyles.Number;

                    // NumberStyles.Number accepts a sign, a decimal point and thousands separators
                    // but no exponent, while the overload below, used when no culture is given,
                    // also accepts an exponent.
                    _TryParseResult = Double.TryParse( _Text , _NumberStyles , cultureInfo , out _Double );
                }
                else
                {
                    _TryParseResult = Double.TryParse( _Text , out _Double );
                }

                if ( _TryParseResult == false )
                {
                    _Result = new ValidationResult( false , Constants.ErrorMessages.Double_ConversionToDoubleFailed );
                }
                else
                {
                    // Both bounds are inclusive: with bounds 0 and 100, "100" passes and "100.5"
                    // fails with the above-threshold message followed by 100.
                    if ( _Double < _LowerBoundary )
                    {
                        // The bound is appended to the message using the default Double text
                        // formatting of the current culture.
                        _Result = new ValidationResult( false , Constants.ErrorMessages.Double_IsBelowThreshold + _LowerBoundary );
                    }
                    else if ( _Double > _UpperBoundary )
                    {
                        _Result = new ValidationResult( false , Constants.ErrorMessages.Double_IsAboveThreshold + _UpperBoundary );
                    }
                }
            }
            else
            {
                // Empty or null input fails here, unlike Double_IsDecimal, which lets empty text
                // pass.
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

    #region Private Fields

    /// <summary>
    /// Inclusive limits set once by the constructor and read on every Validate call.
    /// </summary>
    private Double _LowerBoundary;
    private Double _UpperBoundary;

    #endregion
}

}
