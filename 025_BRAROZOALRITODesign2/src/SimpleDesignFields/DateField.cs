/*
 * Holds the minimum height, width and name length and the default name for date fields as
 * constants.
 */
namespace BRAROZO.ALRITO.Design2.SimpleDesignFields
{
    public class DateField
    {
        #region Public member

        public const int MIN_HEIGHT = 10;
        public const int MIN_NAME_LENGTH = 1;
        public const int MIN_WIDTH = 10;
        public const string DEFAULT_NAME_DATEFIELD = "newDateField1";

        #endregion Public member
    }
}
