/*
 * Compile-time limits for tables: a 30 by 30 minimum box, a one-character minimum name, a default
 * name, and an inner boundary offset of 5 declared separately from BlockPatternSearch's.
 */
using BRAROZO.ALRITO.Design2.Utilities;
using BRAROZO.ALRITO.Design2.Utilities.Constants;
using BRAROZO.ALRITO.Design2.Utilities.CustomExceptions;

namespace BRAROZO.ALRITO.Design2.SimpleDesignFields
{
    public class Table
    {
        #region Public member

        public const int INNER_OFFSET_TO_BOUNDARY = 5;
        public const int MIN_HEIGHT = 30;
        public const int MIN_NAME_LENGTH = 1;
        public const int MIN_WIDTH = 30;
        public const string DEFAULT_NAME_TABLE = "newTable1";

        #endregion Public member
    }
}
