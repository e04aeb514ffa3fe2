/*
 * Size and name limits for search areas; at 40 by 40, their minimum box is the largest among these
 * field classes.
 */
namespace BRAROZO.ALRITO.Design2.SimpleDesignFields
{
    public class SearchArea
    {
        #region Public member

        public const int MIN_HEIGHT = 40;
        public const int MIN_NAME_LENGTH = 1;
        public const int MIN_WIDTH = 40;
        public const string DEFAULT_NAME_SEARCHAREA = "newSearchArea1";

        #endregion Public member
    }
}
