/*
 * Exception carrying the fixed message that a CID region template name is null or empty; it takes
 * no arguments and adds no other data.
 */
using System;

namespace BRAROZO.ALRITO.Design2.Utilities.CustomExceptions
{
[Serializable]
public class CIDRegionTemplateNameIsNullOrEmptyException : Exception
{
    #region Public Constructors and Destructors

    public CIDRegionTemplateNameIsNullOrEmptyException()
        : base( _ExceptionMessage )
    {
    }

    #endregion

    #region Private Consts - Inner Types

    private const String _ExceptionMessage = "The CID RegionTemplate name is null or empty";

    #endregion
}

}
