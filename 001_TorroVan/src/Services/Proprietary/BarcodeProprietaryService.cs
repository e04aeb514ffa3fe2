/*
 * Delegates IBarcodeService to API.Barcode, adding the Connection held since construction to each
 * call. Besides search, count, load and delete, it offers two reconciliation calls. One takes
 * MBarcodeReconciliationData and the other MBarcodeReconciliationDataWithRecognition, and both
 * return an MCode. It also loads and saves an MDatabaseBarcodeOptions configuration.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using System.Collections.Generic;

namespace TorroVan.Services.Proprietary;

class BarcodeProprietaryService : IBarcodeService
{
  Connection dcc;

  public BarcodeProprietaryService(Connection dcc)
  {
    this.dcc = dcc;
  }

  public
  IList<MBarcodeInfo>
  Search(MBarcodeSearchCriteria criteria_)
  {
    return API.Barcode.Search(criteria_, dcc);
  }

  public
  MInteger
  Count(MBarcodeSearchCriteria criteria_)
  {
    return API.Barcode.Count(criteria_, dcc);
  }

  public
  MBarcodeInfo
  Load(MCode barcode_)
  {
    return API.Barcode.Load(barcode_, dcc);
  }

  public
  MCode
  Reconciliate(MBarcodeReconciliationData data_)
  {
    return API.Barcode.Reconciliate(data_, dcc);
  }

  public
  MCode
  ReconciliateFromImage(MBarcodeReconciliationDataWithRecognition data_)
  {
    return API.Barcode.ReconciliateFromImage(data_, dcc);
  }

  public
  MDatabaseBarcodeOptions
  LoadConfiguration()
  {
    return API.Barcode.LoadConfiguration(dcc);
  }

  public
  void
  SaveConfiguration(MDatabaseBarcodeOptions barcodeConfiguration_)
  {
    API.Barcode.SaveConfiguration(barcodeConfiguration_, dcc);
  }

  public
  void
  Delete(MCode tmpthisinstance)
  {
    API.Barcode.Delete(tmpthisinstance, dcc);
  }
}
