/*
 * Holds a list of barcode type names to enumerate, optionally filled from the TypeName of each
 * entry in AsposeBCReader.SupportedBarcodes; the setters either replace the whole list or strike
 * names out of it.
 */
using System.Collections;
using System.Collections.Generic;
using IPSxCore.Barcodes;

namespace Aspose.BarCode
{
    public class SymbologyEnumerable : IEnumerable
    {
        private List<string> _barcodes = new List<string>();
        public SymbologyEnumerable( bool SyncWithIPS = false )
        {
            if ( SyncWithIPS )
                SyncPrsentBarcodesWithReadType();
        }
        public List<string> PresentBarcodes
        {
            set
            {
                _barcodes.Clear();
                foreach ( string barcode in value )
                    _barcodes.Add( barcode );
            }
        }
        /// <summary>
        /// List.Remove drops only the first match of each name, and names not in the list are
        /// ignored.
        /// </summary>
        public List<string> InValidatedBarcodes
        {
            set
            {
                foreach ( string barcode in value )
                    _barcodes.Remove( barcode );
            }
        }
        public IEnumerator GetEnumerator()
        {
            return _barcodes.GetEnumerator();
        }
        public void SyncPrsentBarcodesWithReadType()
        {
            _barcodes.Clear();
            foreach ( var pair in AsposeBCReader.SupportedBarcodes )
                _barcodes.Add( pair.Value.TypeName );
        }
    }
}
