/*
 * Exception for a CID document that already exists; the message is the fixed text plus " (Name:
 * x)", and a null name leaves the parentheses empty.
 */
using System;

namespace BRAROZO.ALRITO.Design2.Utilities.CustomExceptions
{
[Serializable]
public class CIDDocumentAlreadyExistsException : Exception
{
    #region Public Constructors and Destructors

    public CIDDocumentAlreadyExistsException( String documentName ) 
        : base( _ExceptionMessage + " (Name: " + documentName + ")" )
    {
    }
    #endregion

    #region Private Consts - Inner Types
    private const String _ExceptionMessage = "The CID Document already exists";

    #endregion

}

}
