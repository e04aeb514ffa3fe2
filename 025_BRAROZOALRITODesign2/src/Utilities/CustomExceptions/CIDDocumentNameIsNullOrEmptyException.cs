/*
 * Exception carrying the fixed message that a CID document name is null or empty; it takes no
 * arguments and adds no other data.
 */
using System;

namespace BRAROZO.ALRITO.Design2.Utilities.CustomExceptions
{
[Serializable]
public class CIDDocumentNameIsNullOrEmptyException : Exception
{
    #region Public Constructors and Destructors

    public CIDDocumentNameIsNullOrEmptyException()
        : base( _ExceptionMessage )
    {
    }

    #endregion

    #region Private Consts - Inner Types

    private const String _ExceptionMessage = "The CID Document name is null or empty";

    #endregion
}

}
