/*
 * Caches barcode records by code for Load, fetching from the wrapped IBarcodeService on a miss,
 * and forwards everything else unchanged. Delete removes the cached record before forwarding.
 * Reconciliation, search, count and configuration calls never touch the cache.
 */
using System.Collections.Generic;
using System.Linq;
using TorroVan.Messages;
using TorroVan.Types;
using TorroVan.DataCache;

namespace TorroVan.Services.Cache
{
	public class PresentationBarcodeService : IBarcodeService
	{
		private IBarcodeService barcodeService;

		private Cache<MCode, MBarcodeInfo> cache;

		public PresentationBarcodeService(IBarcodeService barcodeService)
		{
			this.barcodeService = barcodeService;
			this.cache = new Cache<MCode,MBarcodeInfo>();
		}

		public IList<MBarcodeInfo> Search(MBarcodeSearchCriteria tmpparamcriteria)
		{
			return barcodeService.Search(tmpparamcriteria);
		}

		public MInteger Count(MBarcodeSearchCriteria tmpparamcriteria)
		{
			return barcodeService.Count(tmpparamcriteria);
		}

		public MBarcodeInfo Load(MCode tmpparamid)
		{
			// Null means a miss, so a code for which the backend returns null is fetched again on
			// every Load.
			MBarcodeInfo info = cache.Get(tmpparamid);
			if(info != null)
				return info;

			info = barcodeService.Load(tmpparamid);
			cache.Put(tmpparamid, info);
			return info;
		}

		/// <summary>
		/// Reconciliation clears no cached record, so a Load that follows may still return a record
		/// cached earlier.
		/// </summary>
		public MCode Reconciliate(MBarcodeReconciliationData tmpparamdata)
		{
			return barcodeService.Reconciliate(tmpparamdata);
		}

		public MCode ReconciliateFromImage(MBarcodeReconciliationDataWithRecognition tmpparamdata)
		{
			return barcodeService.ReconciliateFromImage(tmpparamdata);
		}

		public void Delete(MCode tmpthisinstance)
		{
			cache.Remove(tmpthisinstance);
			barcodeService.Delete(tmpthisinstance);
		}

		public MDatabaseBarcodeOptions LoadConfiguration()
		{
			return barcodeService.LoadConfiguration();
		}

		public void SaveConfiguration(MDatabaseBarcodeOptions tmpparambarcodeConfiguration)
		{
			barcodeService.SaveConfiguration(tmpparambarcodeConfiguration);
		}
	}
}
