/*
 * Compile-time size and name limits for barcode fields; assemblies that reference a const copy its
 * value in when they are compiled.
 */
namespace BRAROZO.ALRITO.Design2.SimpleDesignFields
{
    public class BarcodeField
    {
        #region Public member

        public const int MIN_HEIGHT = 10;
        public const int MIN_NAME_LENGTH = 1;
        public const int MIN_WIDTH = 10;
        public const string DEFAULT_NAME_BARCODEFIELD = "newBarcodeField1";

        #endregion Public member
    }
}
