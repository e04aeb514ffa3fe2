/*
 * Wraps an object class service and caches object class info by code, so repeated Loads of the
 * same class skip the inner service. Load reads the cache, and on a miss calls the inner Load and
 * stores the result. Update, Desactivate, Reactivate and Delete each evict the code before
 * forwarding. Create, Search and Count pass straight through without reading or changing the
 * cache.
 */
using System;
using System.Collections.Generic;

using TorroVan.Types;
using TorroVan.Messages;
using TorroVan.DataCache;

namespace TorroVan.Services.Cache
{
    /// <summary>
    /// Service for managing DCObjectClass objects
    /// </summary>
    public class PresentationDCObjectClassService : IDCObjectClassService
    {
        private IDCObjectClassService dcObjectClassService;
        /// <summary>
        /// Keyed by the same code that is passed to Load and to the changing calls, so an eviction
        /// removes the very entry Load would return.
        /// </summary>
        private Cache<MCode, MDCObjectClassInfo> cache;
        public PresentationDCObjectClassService(IDCObjectClassService dcObjectClassService)
        {
            this.dcObjectClassService = dcObjectClassService;
            this.cache = new Cache<MCode, MDCObjectClassInfo>();
        }
        
        public MCode Create(MDCObjectClassCreateData tmpparamdata)
        {
            // A new class gets a code that is not yet in the cache, so Create has nothing to
            // evict.
            return this.dcObjectClassService.Create(tmpparamdata);
        }

        public IList<MDCObjectClassInfo> Search(MDCObjectClassSearchCriteria tmpparamcriteria)
        {
            return this.dcObjectClassService.Search(tmpparamcriteria);
        }
        public MInteger Count(MDCObjectClassSearchCriteria tmpparamcriteria)
        {
            return this.dcObjectClassService.Count(tmpparamcriteria);
        }
        public MDCObjectClassInfo Load(MCode tmpparaminstance)
        {
            // Only a non-null value is a hit; a null from the inner Load is stored but never
            // served.
            MDCObjectClassInfo entry = cache.Get(tmpparaminstance);
            if (entry != null)
                return entry;
            entry = this.dcObjectClassService.Load(tmpparaminstance);
            cache.Put(tmpparaminstance, entry);
            return entry;
        }

        public void Update(MCode tmpthisinstance, MDCObjectClassUpdateData tmpparamdata)
        {
            // Dropping the entry before forwarding means the next Load reads after the change, and
            // a failed inner call still leaves no stale entry.
            cache.Remove(tmpthisinstance);
            this.dcObjectClassService.Update(tmpthisinstance, tmpparamdata);
        }

        public void Desactivate(MCode tmpthisinstance)
        {
            cache.Remove(tmpthisinstance);
            this.dcObjectClassService.Desactivate(tmpthisinstance);
        }

        public void Reactivate(MCode tmpthisinstance)
        {
            cache.Remove(tmpthisinstance);
            this.dcObjectClassService.Reactivate(tmpthisinstance);
        }

        public void Delete(MCode tmpthisinstance)
        {
            cache.Remove(tmpthisinstance);
            this.dcObjectClassService.Delete(tmpthisinstance);
        }
    }
}
