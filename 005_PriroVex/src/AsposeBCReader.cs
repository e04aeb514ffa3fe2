using System.Collections.Generic;
using System.Linq;
using Aspose.BarCode.Generation;

namespace IPSxCore.Barcodes
{
    /// <summary>
    /// The core's barcode reader as far as 005 calls it: the barcode types it supports, by name. The core does not
    /// link the barcode library, so this part of it sits with its only caller.
    /// </summary>
    public static class AsposeBCReader
    {
        public static Dictionary<string, SymbologyEncodeType> SupportedBarcodes
        {
            get { return EncodeTypes.AllEncodeTypes.ToDictionary(type => type.TypeName); }
        }
    }
}
