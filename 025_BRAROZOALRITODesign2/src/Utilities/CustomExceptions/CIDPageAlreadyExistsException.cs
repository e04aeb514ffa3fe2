/*
 * Exception for a CID page that already exists; the message is the fixed text plus " (Name: x)",
 * and a null name leaves the parentheses empty.
 */
using System;

namespace BRAROZO.ALRITO.Design2.Utilities.CustomExceptions
{
[Serializable]
public class CIDPageAlreadyExistsException : Exception
{
    #region Public Constructors and Destructors

    public CIDPageAlreadyExistsException( String pageName ) 
        : base( _ExceptionMessage + " (Name: " + pageName + ")" )
    {
    }
    #endregion

    #region Private Consts - Inner Types
    private const String _ExceptionMessage = "The CID Page already exists";

    #endregion

}

}
