/*
 * Exception built only with the fixed "The CID PageType is null" message; it takes no arguments
 * and adds no members to Exception.
 */
using System;

namespace BRAROZO.ALRITO.Design2.Utilities.CustomExceptions
{
[Serializable]
public class CIDPageTypeIsNullException : Exception
{
    #region Public Constructors and Destructors

    public CIDPageTypeIsNullException()
        : base( _ExceptionMessage )
    {
    }

    #endregion

    #region Private Consts - Inner Types

    private const String _ExceptionMessage = "The CID PageType is null";

    #endregion
}

}
