/*
 * Exception whose message is always the fixed "The array is null" text; it takes no arguments and
 * adds nothing beyond Exception.
 */
using System;

namespace BRAROZO.ALRITO.Design2.Utilities.CustomExceptions
{
[Serializable]
public class ArrayIsNullException : Exception
{
    #region Public Constructors and Destructors

    public ArrayIsNullException( )
        : base( _ExceptionMessage )
    {
    }
    #endregion

    #region Private Consts - Inner Types
    private const String _ExceptionMessage = "The array is null";

    #endregion

}

}
