/*
 * Exception for a CID document that doesn't exist; the message is the fixed text plus " (Name:
 * x)", and a null name leaves the parentheses empty.
 */
using System;

namespace BRAROZO.ALRITO.Design2.Utilities.CustomExceptions
{
[Serializable]
public class CIDDocumentNotExistException : Exception
{
    #region Public Constructors and Destructors

    public CIDDocumentNotExistException( String documentName )
        : base( _ExceptionMessage + " (Name: " + documentName + ")" )
    {
    }
    #endregion

    #region Private Consts - Inner Types
    private const String _ExceptionMessage = "The CID Document doesn't exist";

    #endregion

}

}
