/*
 * Exception for a CID region that doesn't exist; the message is the fixed text plus " (Name: x)",
 * and a null name leaves the parentheses empty.
 */
using System;

namespace BRAROZO.ALRITO.Design2.Utilities.CustomExceptions
{
[Serializable]
public class CIDRegionNotExistException : Exception
{
    #region Public Constructors and Destructors

    public CIDRegionNotExistException( String regionName )
        : base( _ExceptionMessage + " (Name: " + regionName + ")" )
    {
    }
    #endregion

    #region Private Consts - Inner Types
    private const String _ExceptionMessage = "The CID Region doesn't exist";

    #endregion

}

}
