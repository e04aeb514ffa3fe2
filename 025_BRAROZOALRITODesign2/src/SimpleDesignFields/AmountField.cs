/*
 * Holds the size and name limits for amount fields as compile-time constants; the class has no
 * instance state.
 */
namespace BRAROZO.ALRITO.Design2.SimpleDesignFields
{
    public class AmountField
    {
        #region Public member

        public const int MIN_HEIGHT = 10;
        public const int MIN_NAME_LENGTH = 1;
        public const int MIN_WIDTH = 10;
        public const string DEFAULT_NAME_AMOUNTFIELD = "newAmountField1";

        #endregion Public member
    }
}
