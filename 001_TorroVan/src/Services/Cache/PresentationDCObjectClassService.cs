/*
 * Keeps a cache of loaded object class info in front of another object class service, keyed by
 * code, so repeated Load calls for one code reach that service only once. Create, Search and Count
 * pass straight through and leave the cache untouched. Update, Desactivate, Reactivate and Delete
 * first evict the entry for their code and then forward the call, so the next Load fetches fresh
 * info.
 */
using System;
using System.Collections.Generic;

namespace TorroVan.Services.Cache
{
    public class PresentationDCObjectClassService : IDCObjectClassService, IService
    {
        /// <summary>
        /// The inner service performs every operation, and this class adds caching only in front of
        /// its Load.
        /// </summary>
        private IDCObjectClassService dcObjectClassService;
        private TorroVan.DataCache.Cache<TorroVan.Messages.MCode, TorroVan.Messages.MDCObjectClassInfo> cache;

        public PresentationDCObjectClassService(IDCObjectClassService dcObjectClassService)
        {
            this.dcObjectClassService = dcObjectClassService;
            cache = new TorroVan.DataCache.Cache<TorroVan.Messages.MCode, TorroVan.Messages.MDCObjectClassInfo>();
        }

        public TorroVan.Messages.MCode Create(TorroVan.Messages.MDCObjectClassCreateData tmpparamdata)
        {
            return dcObjectClassService.Create(tmpparamdata);
        }

		public System.Collections.Generic.IList<TorroVan.Messages.MDCObjectClassInfo> Search(TorroVan.Messages.MDCObjectClassSearchCriteria tmpparamcriteria)
		{
			return dcObjectClassService.Search(tmpparamcriteria);
		}

		public TorroVan.Messages.MInteger Count(TorroVan.Messages.MDCObjectClassSearchCriteria tmpparamcriteria)
		{
			return dcObjectClassService.Count(tmpparamcriteria);
		}

		public TorroVan.Messages.MDCObjectClassInfo Load(TorroVan.Messages.MCode tmpparaminstance)
		{
            // A null from Get counts as a miss. Any other value is returned without calling the
            // inner service.
            TorroVan.Messages.MDCObjectClassInfo dcObjectClassInfo = cache.Get(tmpparaminstance);
            if (dcObjectClassInfo != null)
            {
                return dcObjectClassInfo;
            }
            dcObjectClassInfo = dcObjectClassService.Load(tmpparaminstance);
            // The inner result is stored under the same code, so the next Load for it is answered
            // from the cache.
            cache.Put(tmpparaminstance, dcObjectClassInfo);
            return dcObjectClassInfo;
		}

		public void Update(TorroVan.Messages.MCode tmpthisinstance, TorroVan.Messages.MDCObjectClassUpdateData tmpparamdata)
		{
            // Eviction comes before the inner call, so even if Update throws, the next Load asks
            // the inner service instead of returning the earlier cached info.
            cache.Remove(tmpthisinstance);
			dcObjectClassService.Update(tmpthisinstance, tmpparamdata);
		}

		public void Desactivate(TorroVan.Messages.MCode tmpthisinstance)
		{
            cache.Remove(tmpthisinstance);
			dcObjectClassService.Desactivate(tmpthisinstance);
		}

		public void Reactivate(TorroVan.Messages.MCode tmpthisinstance)
		{
            cache.Remove(tmpthisinstance);
			dcObjectClassService.Reactivate(tmpthisinstance);
		}

		public void Delete(TorroVan.Messages.MCode tmpthisinstance)
		{
            cache.Remove(tmpthisinstance);
			dcObjectClassService.Delete(tmpthisinstance);
		}
    }
}
