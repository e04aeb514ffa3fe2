/*
 * Wraps a barcode service, keeping loaded barcode info in a cache keyed by code and forwarding
 * every other call unchanged. Load serves a cached entry when one exists and otherwise fetches it
 * from the inner service and stores it. Delete evicts the code before forwarding. Search, Count,
 * both reconciliation calls and the configuration load and save go straight through.
 */
using System;
using System.Collections.Generic;

using TorroVan.Types;
using TorroVan.Messages;
using TorroVan.DataCache;

namespace TorroVan.Services.Cache
{
    /// <summary>
    /// Service for managing Barcode objects
    /// </summary>
    public class PresentationBarcodeService : IBarcodeService
    {
        private IBarcodeService barcodeService;
        /// <summary>
        /// Filled only by Load and emptied per code only by Delete.
        /// </summary>
        private Cache<MCode, MBarcodeInfo> cache;
        public PresentationBarcodeService(IBarcodeService barcodeService)
        {
            this.barcodeService = barcodeService;
            this.cache = new Cache<MCode, MBarcodeInfo>();
        }  
	    ///<summary>
        ///Get the list of barcode info corresponding to a given criteria.
        ///</summary>
        public IList<MBarcodeInfo> Search(MBarcodeSearchCriteria tmpparamcriteria)
        {
            return this.barcodeService.Search(tmpparamcriteria);
        }

        public MInteger Count(MBarcodeSearchCriteria tmpparamcriteria)
        {
            return this.barcodeService.Count(tmpparamcriteria);
        }

        public MBarcodeInfo Load(MCode tmpparamid)
        {
            // A null result from the inner Load is still put in the cache, but since only a
            // non-null entry counts as a hit, a later Load for that code asks the inner service
            // again.
            MBarcodeInfo entry = cache.Get(tmpparamid);
            if (entry != null)
                return entry;
            entry = barcodeService.Load(tmpparamid);
            cache.Put(tmpparamid, entry);
            return entry;
        }

        public MCode Reconciliate(MBarcodeReconciliationData tmpparamdata)
        {
            return this.barcodeService.Reconciliate(tmpparamdata);
        }

        public MCode ReconciliateFromImage(MBarcodeReconciliationDataWithRecognition tmpparamdata)
        {
            return barcodeService.ReconciliateFromImage(tmpparamdata);
        }        

        public void Delete(MCode tmpthisinstance)
        {
            // Evicting first keeps a deleted barcode from being served by Load, even if the inner
            // Delete throws.
            cache.Remove(tmpthisinstance);
            this.barcodeService.Delete(tmpthisinstance);
        }

        /// <summary>
        /// Database-wide barcode options; no code is involved, so the cache is not used.
        /// </summary>
        public MDatabaseBarcodeOptions LoadConfiguration()
        {
            return this.barcodeService.LoadConfiguration();
        }

        public void SaveConfiguration(MDatabaseBarcodeOptions tmpparambarcodeConfiguration)
        {
            this.barcodeService.SaveConfiguration(tmpparambarcodeConfiguration);
        }
    }
}
