/*
 * Compile-time size and name limits for block pattern text elements; the default name drops the
 * block pattern prefix that the class name carries.
 */
namespace BRAROZO.ALRITO.Design2.SimpleDesignFields
{
    public class BlockPatternTextElement
    {
        #region Public member

        public const int MIN_HEIGHT = 10;
        public const int MIN_NAME_LENGTH = 1;
        public const int MIN_WIDTH = 10;
        public const string DEFAULT_NAME_BLOCKPATTERNTEXTELEMENT = "newTextElement1";

        #endregion Public member
    }
}
