/*
 * Wraps another authority list service and answers Load from an in-memory cache keyed by list
 * code, passing every other call straight to the wrapped service. Load checks the cache, falls
 * back to the inner Load on a miss and stores what it got. Each method that changes a list or one
 * of its entries evicts that list's code first and then forwards. Create, Count and Search are
 * forwarded without touching the cache.
 */
using System;
using System.Collections.Generic;

using TorroVan.Types;
using TorroVan.Messages;
using TorroVan.DataCache;

namespace TorroVan.Services.Cache
{
    /// <summary>
    /// Service for managing AuthorityList objects
    /// </summary>
    public class PresentationAuthorityListService : IAuthorityListService
    {
        /// <summary>
        /// The wrapped service that does the real work; every method ends in a call to it.
        /// </summary>
        private IAuthorityListService authorityListService;
        /// <summary>
        /// Holds authority lists loaded by code; an entry is dropped on each change of the list or
        /// its entries before the inner call runs.
        /// </summary>
        private Cache<MCode, MAuthorityListInfo> cache;
        /// <summary>
        /// The cache starts empty, so the first Load of any code always reaches the inner service.
        /// </summary>
        public PresentationAuthorityListService(IAuthorityListService authorityListService)
        {
            this.authorityListService = authorityListService;
            this.cache = new Cache<MCode, MAuthorityListInfo>();
        }

        public MCode Create(MAuthorityListCreateData tmpparamauthorityList)
        {
            return this.authorityListService.Create(tmpparamauthorityList);
        }

        public MInteger Count(MAuthorityListSearchCriteria tmpparamcriteria)
        {
            return this.authorityListService.Count(tmpparamcriteria);
        }

        public IList<MAuthorityListInfo> Search(MAuthorityListSearchCriteria tmpparamcriteria)
        {
            return this.authorityListService.Search(tmpparamcriteria);
        }

        public MAuthorityListInfo Load(MCode tmpparamcode)
        {
            // Only a non-null entry counts as a hit: for code A, the first Load calls the inner
            // service and stores the result, a second Load returns the stored object, and after
            // Update(A) the next Load goes to the inner service again.
            MAuthorityListInfo entry = cache.Get(tmpparamcode);
            if(entry != null) return entry;
            entry = this.authorityListService.Load(tmpparamcode);
            cache.Put(tmpparamcode, entry);
            return entry;
        }

        public void Desactivate(MCode tmpthisinstance)
        {
            // Because eviction comes first, an exception from the inner call still leaves the
            // entry gone, so the next Load fetches fresh data.
            cache.Remove(tmpthisinstance);
            this.authorityListService.Desactivate(tmpthisinstance);
        }

        public void Reactivate(MCode tmpthisinstance)
        {
            cache.Remove(tmpthisinstance);
            this.authorityListService.Reactivate(tmpthisinstance);
        }

        public void Delete(MCode tmpthisinstance)
        {
            cache.Remove(tmpthisinstance);
            this.authorityListService.Delete(tmpthisinstance);
        }

        public void Update(MCode tmpthisinstance, MAuthorityListData data)
        {
            cache.Remove(tmpthisinstance);
            this.authorityListService.Update(tmpthisinstance, data);
        }

        public void PartialUpdate(MCode tmpthisinstance, MAuthorityListPartialUpdateData partialData)
        {
            cache.Remove(tmpthisinstance);
            this.authorityListService.PartialUpdate(tmpthisinstance, partialData);
        }

        public MCode AddEntry(MCode tmpthisinstance, MAuthorityListEntryData entry)
        {
            // The cache key is the list code, not the entry's, so adding, updating or deleting any
            // entry drops the whole cached list.
            cache.Remove(tmpthisinstance);
            return this.authorityListService.AddEntry(tmpthisinstance, entry);
        }

        public void UpdateEntry(MCode tmpthisinstance, MCode alentry, MAuthorityListEntryData entry)
        {
            cache.Remove(tmpthisinstance);
            this.authorityListService.UpdateEntry(tmpthisinstance, alentry, entry);
        }

        public void DeleteEntry(MCode tmpthisinstance, MCode entry)
        {
            cache.Remove(tmpthisinstance);
            this.authorityListService.DeleteEntry(tmpthisinstance, entry);
        }
    }
}
