/*
 * Implements a WPF validation rule that parses text as an Int32 and checks it against inclusive
 * bounds given at construction. Empty text, failed parsing, and values below or above the bounds
 * each yield their own message; exceptions are traced and reported as a generic error.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Diagnostics;

namespace BRAROZO.ALRITO.Design2.Utilities.PropertyValidation
{
public class Int_IsInRange : ValidationRule
{
    #region Constructors and Destructors

    public Int_IsInRange( Int32 lowerBoundary , Int32 upperBoundary )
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
        Trace.WriteLine( @"----- " + @"BRAROZO.ALRITO.Design2.Utilities.PropertyValidation" + @"::" + @"Int_IsInRange" + @": " + source + @": " + message + Environment.NewLine );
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

                // The single-argument TryParse uses integer style and the current culture, not the
                // culture passed in; text beyond Int32 range, such as "3000000000", also fails
                // here as a conversion error.
                if ( Int32.TryParse( _Text , out _Number ) == false )
                {
                    _Result = new ValidationResult( false , Constants.ErrorMessages.Int_ConversionToIntFailed );
                }
                else
                {
                    // Bounds are inclusive and the lower one is checked first: with 1 and 10, "0"
                    // fails with the below-threshold message plus 1, and "11" with the
                    // above-threshold message plus 10.
                    if ( _Number < _LowerBoundary )
                    {
                        _Result = new ValidationResult( false , Constants.ErrorMessages.Int_IsBelowThreshold + _LowerBoundary );
                    }
                    else if ( _Number > _UpperBoundary )
                    {
                        _Result = new ValidationResult( false , Constants.ErrorMessages.Int_IsAboveThreshold + _UpperBoundary );
                    }
                }
            }
            else
            {
                // Null input ends here, because it was turned into empty text above.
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
    /// Inclusive limits set once by the constructor; their order is not checked.
    /// </summary>
    private Int32 _LowerBoundary;
    private Int32 _UpperBoundary;

    #endregion
}

}
