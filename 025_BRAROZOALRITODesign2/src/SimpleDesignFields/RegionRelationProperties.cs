/*
 * Constants for region relations: the smallest allowed minimum box of 4 by 4, label strings for
 * the min and max box sizes, and an offset to line fields.
 */
namespace BRAROZO.ALRITO.Design2.SimpleDesignFields
{
    public class RegionRelationProperties
    {
        #region Public member

        public const int MINBOXSIZE_MIN_HEIGHT = 4;
        public const int MINBOXSIZE_MIN_WIDTH = 4;
        public const string MINBOXSIZE_NAME = "Min. box size";
        public const string MAXBOXSIZE_NAME = "Max. box size";
        public const int OFFSET_TO_LINEFIELD = 2;

        #endregion Public member
    }
}
