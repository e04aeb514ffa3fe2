/*
 * Exception for a CID page that doesn't exist; the message is the fixed text plus " (Name: x)",
 * and a null name leaves the parentheses empty.
 */
using System;

namespace BRAROZO.ALRITO.Design2.Utilities.CustomExceptions
{
[Serializable]
public class CIDPageNotExistException : Exception
{
    #region Public Constructors and Destructors

    public CIDPageNotExistException( String pageName )
        : base( _ExceptionMessage + " (Name: " + pageName + ")" )
    {
    }
    #endregion

    #region Private Consts - Inner Types
    private const String _ExceptionMessage = "The CID Page doesn't exist";

    #endregion

}

}
