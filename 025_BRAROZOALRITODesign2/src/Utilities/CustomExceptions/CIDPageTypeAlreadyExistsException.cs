/*
 * Exception for a CID page type that already exists; the message is the fixed text plus " (Name:
 * x)", and a null name leaves the parentheses empty.
 */
using System;

namespace BRAROZO.ALRITO.Design2.Utilities.CustomExceptions
{
[Serializable]
public class CIDPageTypeAlreadyExistsException : Exception
{
    #region Public Constructors and Destructors

    public CIDPageTypeAlreadyExistsException( String pageTypeName ) 
        : base( _ExceptionMessage + " (Name: " + pageTypeName + ")" )
    {
    }
    #endregion

    #region Private Consts - Inner Types
    private const String _ExceptionMessage = "The CID PageType already exists";

    #endregion

}

}
