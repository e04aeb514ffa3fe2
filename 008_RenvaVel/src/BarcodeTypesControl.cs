using IPSxCore;

namespace RenvaVel
{
    /// <summary>Shows the barcode settings of a zone (ZoneProperties hands them in).</summary>
    public class BarcodeTypesControl : CustomControl
    {
        private BcrSettings _barcodeSettings;

        public BcrSettings BarcodeSettings
        {
            get { return _barcodeSettings; }
            set { _barcodeSettings = value; DataContext = value; }
        }
    }
}
