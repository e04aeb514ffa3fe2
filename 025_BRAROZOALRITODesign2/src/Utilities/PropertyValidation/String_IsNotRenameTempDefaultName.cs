/*
 * Implements a WPF validation rule that rejects one fixed placeholder name, compared without
 * regard to case under the current culture; all other text, including empty text, passes, and
 * exceptions are traced and reported as a generic error.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Diagnostics;

namespace BRAROZO.ALRITO.Design2.Utilities.PropertyValidation
{
public class String_IsNotRenameTempDefaultName : ValidationRule
{
    private static void safeTrace( string source, string message )
    {
        // Writes one prefixed line to the Trace listeners so exceptions caught in Validate show up
        // in trace output.
        Trace.WriteLine( @"----- " + @"BRAROZO.ALRITO.Design2.Utilities.PropertyValidation" + @"::" + @"String_IsNotRenameTempDefaultName" + @": " + source + @": " + message + Environment.NewLine );
    }

    #region Public Methods

    public override ValidationResult Validate( Object value , CultureInfo cultureInfo )
    {
        String _Text = ( value ?? string.Empty ).ToString();
        ValidationResult _Result = new ValidationResult( true , null );

        try
        {
            // Because the comparison ignores case, the placeholder in any mix of upper and lower
            // case is rejected too.
            if ( string.Equals( _Text , "TempDefaultName_A_a_B_b_C_c_D_d_E_e_F_f_0_1_2_3_4_5_6_7_8_9" , StringComparison.CurrentCultureIgnoreCase ) )
            {
                _Result = new ValidationResult( false , Constants.ErrorMessages.String_IsRenameTempDefaultName );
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
