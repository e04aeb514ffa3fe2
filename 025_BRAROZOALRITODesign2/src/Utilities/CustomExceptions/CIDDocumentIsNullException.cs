/*
 * Exception built only with the fixed "The CID Document is null" message; it takes no arguments
 * and adds no members to Exception.
 */
using System;

namespace BRAROZO.ALRITO.Design2.Utilities.CustomExceptions
{
[Serializable]
public class CIDDocumentIsNullException : Exception
{
    #region Public Constructors and Destructors

    public CIDDocumentIsNullException()
        : base( _ExceptionMessage )
    {
    }

    #endregion

    #region Private Consts - Inner Types

    private const String _ExceptionMessage = "The CID Document is null";

    #endregion
}

}
