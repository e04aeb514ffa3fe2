/*
 * Holds compile-time limits for block pattern searches: a 30 by 30 minimum box, larger than the 10
 * by 10 of plain fields, plus an inner boundary offset.
 */
using BRAROZO.ALRITO.Design2.Utilities;
using BRAROZO.ALRITO.Design2.Utilities.Constants;
using BRAROZO.ALRITO.Design2.Utilities.CustomExceptions;

namespace BRAROZO.ALRITO.Design2.SimpleDesignFields
{
    public class BlockPatternSearch
    {
        #region Public member

        /// <summary>
        /// Table declares its own INNER_OFFSET_TO_BOUNDARY with the same value 5; the two are
        /// independent constants, so editing one leaves the other unchanged.
        /// </summary>
        public const int INNER_OFFSET_TO_BOUNDARY = 5;
        public const int MIN_HEIGHT = 30;
        public const int MIN_NAME_LENGTH = 1;
        public const int MIN_WIDTH = 30;
        public const string DEFAULT_NAME_BLOCKPATTERNSEARCH = "newBlockPatternSearch1";

        #endregion Public member
    }
}
