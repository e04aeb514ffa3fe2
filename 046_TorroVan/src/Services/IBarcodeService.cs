using System.Collections.Generic;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services
{
    /// <summary>
    /// Contract for barcodes and their reconciliation with objects.
    /// </summary>
    public interface IBarcodeService : IService
    {
        IList<MBarcodeInfo> Search(MBarcodeSearchCriteria pCriteria);
        MInteger Count(MBarcodeSearchCriteria pCriteria);
        MBarcodeInfo Load(MCode pBarcode);
        MCode Reconciliate(MBarcodeReconciliationData pData);
        MCode ReconciliateFromImage(MBarcodeReconciliationDataWithRecognition pData);
        MDatabaseBarcodeOptions LoadConfiguration();
        void SaveConfiguration(MDatabaseBarcodeOptions pBarcodeConfiguration);
        void Delete(MCode pBarcode);
    }
}

