/*
 * Exception for a CID page type that doesn't exist; the message is the fixed text plus " (Name:
 * x)", and a null name leaves the parentheses empty.
 */
using System;

namespace BRAROZO.ALRITO.Design2.Utilities.CustomExceptions
{
[Serializable]
public class CIDPageTypeNotExistException : Exception
{
    #region Public Constructors and Destructors

    public CIDPageTypeNotExistException( String pageTypeName )
        : base( _ExceptionMessage + " (Name: " + pageTypeName + ")" )
    {
    }
    #endregion

    #region Private Consts - Inner Types
    private const String _ExceptionMessage = "The CID PageType doesn't exist";

    #endregion

}

}
