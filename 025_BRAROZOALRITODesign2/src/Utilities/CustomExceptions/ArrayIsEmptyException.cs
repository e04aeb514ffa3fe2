/*
 * Exception whose message is always the fixed "The array is empty" text; it adds no data or
 * members beyond the base Exception.
 */
using System;

namespace BRAROZO.ALRITO.Design2.Utilities.CustomExceptions
{
[Serializable]
public class ArrayIsEmptyException : Exception
{
    #region Public Constructors and Destructors

    public ArrayIsEmptyException( )
        : base( _ExceptionMessage )
    {
    }
    #endregion

    #region Private Consts - Inner Types
    private const String _ExceptionMessage = "The array is empty";

    #endregion

}

}
