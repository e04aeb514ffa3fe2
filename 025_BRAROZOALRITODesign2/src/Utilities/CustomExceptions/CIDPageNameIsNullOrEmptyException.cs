/*
 * Exception carrying the fixed message that a CID page name is null or empty; it takes no
 * arguments and adds no other data to Exception.
 */
using System;

namespace BRAROZO.ALRITO.Design2.Utilities.CustomExceptions
{
[Serializable]
public class CIDPageNameIsNullOrEmptyException : Exception
{
    #region Public Constructors and Destructors

    public CIDPageNameIsNullOrEmptyException()
        : base( _ExceptionMessage )
    {
    }

    #endregion

    #region Private Consts - Inner Types

    private const String _ExceptionMessage = "The CID Page name is null or empty";

    #endregion
}

}
