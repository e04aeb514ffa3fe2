/*
 * Exception for a CID region that already exists; the message is the fixed text plus " (Name: x)",
 * and a null name leaves the parentheses empty.
 */
using System;

namespace BRAROZO.ALRITO.Design2.Utilities.CustomExceptions
{
[Serializable]
public class CIDRegionAlreadyExistsException : Exception
{
    #region Public Constructors and Destructors

    public CIDRegionAlreadyExistsException( String regionName ) 
        : base( _ExceptionMessage + " (Name: " + regionName + ")" )
    {
    }
    #endregion

    #region Private Consts - Inner Types
    private const String _ExceptionMessage = "The CID Region already exists";

    #endregion

}

}
