/*
 * Holds the 10 by 10 minimum size, minimum name length and default name for table rows as
 * constants.
 */
namespace BRAROZO.ALRITO.Design2.SimpleDesignFields
{
    public class TableRow
    {
        #region Public member

        public const int MIN_HEIGHT = 10;
        public const int MIN_NAME_LENGTH = 1;
        public const int MIN_WIDTH = 10;
        public const string DEFAULT_NAME_TABLEROW = "newTableRow1";

        #endregion Public member
    }
}
