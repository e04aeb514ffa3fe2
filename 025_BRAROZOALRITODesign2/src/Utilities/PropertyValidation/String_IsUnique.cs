/*
 * Implements a WPF validation rule that delegates the uniqueness decision to a function supplied
 * at construction and fails when it returns false. Validate turns the value into text, calls the
 * function once per validation and maps false to the not-unique message; exceptions are traced and
 * reported as a generic error.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Diagnostics;

namespace BRAROZO.ALRITO.Design2.Utilities.PropertyValidation
{
public class String_IsUnique : ValidationRule
{
    #region Constructors and Destructors

    /// <summary>
    /// The caller supplies the test, which must return true when the name is free; the rule keeps
    /// the delegate and calls it on each validation.
    /// </summary>
    public String_IsUnique( Func<String , Boolean> checkNameIsUnique )
        : base()
    {
        _CheckNameIsUnique = checkNameIsUnique;
    }

    #endregion

    #region Private Methods

    private static void safeTrace( string source, string message )
    {
        // Writes one prefixed line to the Trace listeners so exceptions caught in Validate show up
        // in trace output.
        Trace.WriteLine( @"----- " + @"BRAROZO.ALRITO.Design2.Utilities.PropertyValidation" + @"::" + @"String_IsUnique" + @": " + source + @": " + message + Environment.NewLine );
    }

    #endregion

    #region Public Methods

    public override ValidationResult Validate( Object value , CultureInfo cultureInfo )
    {
        String _Text = ( value ?? string.Empty ).ToString();
        ValidationResult _Result = new ValidationResult( true , null );

        try
        {
            // Empty text is passed to the delegate as well, and a null delegate throws here, which
            // ends in the generic error result through the catch.
            if ( _CheckNameIsUnique( _Text ) == false )
            {
                _Result = new ValidationResult( false , Constants.ErrorMessages.String_IsNotUnique );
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
    /// Uniqueness test set once by the constructor; any state it consults lives with the caller.
    /// </summary>
    private Func<String , Boolean> _CheckNameIsUnique;

    #endregion
}

}
