/*
 * Exception built only with the fixed "The CID DocumentTemplate is null" message; it takes no
 * arguments and adds no members to Exception.
 */
using System;

namespace BRAROZO.ALRITO.Design2.Utilities.CustomExceptions
{
[Serializable]
public class CIDDocumentTemplateIsNullException : Exception
{
    #region Public Constructors and Destructors

    public CIDDocumentTemplateIsNullException()
        : base( _ExceptionMessage )
    {
    }

    #endregion

    #region Private Consts - Inner Types

    private const String _ExceptionMessage = "The CID DocumentTemplate is null";

    #endregion
}

}
