/*
 * Implements a WPF validation rule that parses text as an Int32 and requires it to be at least a
 * threshold fixed at construction. Empty text, parse failure and values below the threshold each
 * get their own message; exceptions are traced and reported as a generic error.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Diagnostics;

namespace BRAROZO.ALRITO.Design2.Utilities.PropertyValidation
{
public class Int_IsThresholdOrHigher : ValidationRule
{
    #region Constructors and Destructors

    /// <summary>
    /// The threshold is an inclusive minimum; the rule sets no upper limit.
    /// </summary>
    public Int_IsThresholdOrHigher( Int32 threshold )
        : base()
    {
        _Threshold = threshold;
    }

    #endregion

    #region Private Methods

    private static void safeTrace( string source, string message )
    {
        // Writes one prefixed line to the Trace listeners so exceptions caught in Validate show up
        // in trace output.
        Trace.WriteLine( @"----- " + @"BRAROZO.ALRITO.Design2.Utilities.PropertyValidation" + @"::" + @"Int_IsThresholdOrHigher" + @": " + source + @": " + message + Environment.NewLine );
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
                Int32 _Number;

                // Parses with integer style and the current culture, ignoring the culture
                // argument; values outside Int32 range fail as a conversion error.
                if ( Int32.TryParse( _Text , out _Number ) == false )
                {
                    _Result = new ValidationResult( false , Constants.ErrorMessages.Int_ConversionToIntFailed );
                }
                else
                {
                    // With threshold 5, "5" passes and "4" fails with the below-threshold message
                    // followed by 5.
                    if ( _Number < _Threshold )
                    {
                        _Result = new ValidationResult( false , Constants.ErrorMessages.Int_IsBelowThreshold + _Threshold );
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

    #region Private Fields

    /// <summary>
    /// Inclusive minimum set once by the constructor and read on every Validate call.
    /// </summary>
    private Int32 _Threshold;

    #endregion
}

}
