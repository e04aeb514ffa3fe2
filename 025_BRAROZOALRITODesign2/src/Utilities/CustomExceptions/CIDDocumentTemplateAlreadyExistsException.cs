/*
 * Exception for a CID document template that already exists; its message appends " (Name: x)" to
 * the fixed text, and a null name leaves the parentheses empty.
 */
using System;

namespace BRAROZO.ALRITO.Design2.Utilities.CustomExceptions
{
[Serializable]
public class CIDDocumentTemplateAlreadyExistsException : Exception
{
    #region Public Constructors and Destructors

    public CIDDocumentTemplateAlreadyExistsException( String documentTemplateName )
        : base( _ExceptionMessage + " (Name: " + documentTemplateName + ")" )
    {
    }
    #endregion

    #region Private Consts - Inner Types
    private const String _ExceptionMessage = "The CID DocumentTemplate already exists";

    #endregion

}

}
