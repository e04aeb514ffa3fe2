/*
 * Exception for a CID document template that doesn't exist; its message appends " (Name: x)" to
 * the fixed text, and a null name leaves the parentheses empty.
 */
using System;

namespace BRAROZO.ALRITO.Design2.Utilities.CustomExceptions
{
[Serializable]
public class CIDDocumentTemplateNotExistException : Exception
{
    #region Public Constructors and Destructors

    public CIDDocumentTemplateNotExistException( String documentTemplateName )
        : base( _ExceptionMessage + " (Name: " + documentTemplateName + ")" )
    {
    }
    #endregion

    #region Private Consts - Inner Types
    private const String _ExceptionMessage = "The CID DocumentTemplate doesn't exist";

    #endregion

}

}
