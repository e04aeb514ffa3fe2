/*
 * Exception built only with the fixed "The CID RegionTemplate is null" message; it takes no
 * arguments and adds no members to Exception.
 */
using System;

namespace BRAROZO.ALRITO.Design2.Utilities.CustomExceptions
{
[Serializable]
public class CIDRegionTemplateIsNullException : Exception
{
    #region Public Constructors and Destructors

    public CIDRegionTemplateIsNullException()
        : base( _ExceptionMessage )
    {
    }

    #endregion

    #region Private Consts - Inner Types

    private const String _ExceptionMessage = "The CID RegionTemplate is null";

    #endregion
}

}
