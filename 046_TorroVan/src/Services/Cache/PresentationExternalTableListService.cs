/*
 * Wraps another IExternalTableListService, caches single table-list infos by code and passes every
 * other call straight through, including searches, counts and entry queries. Load checks the cache
 * first and stores whatever the wrapped service returns.
 */
namespace TorroVan.Services.Cache
{
    using System;
    using System.Collections.Generic;

    using TorroVan;
    using TorroVan.DataCache;
    using TorroVan.Messages;
	
    public class PresentationExternalTableListService : IExternalTableListService
    {
        //------
        // Local variables
        //------
        private IExternalTableListService externalTableListService;
        /// <summary>
        /// Only Load adds entries; Update and Delete remove them.
        /// </summary>
        private Cache<MCode, MExternalTableListInfo> cache;

        //------
        // Constructor
        //------

        public PresentationExternalTableListService(IExternalTableListService externalTableListService)
        {
            this.externalTableListService = externalTableListService;
            this.cache = new Cache<MCode, MExternalTableListInfo>();
        }

        //------
        // IExternalTableListService implementation
        //------

        public MCode Create(MExternalTableListCreateData ExternalTableList)
        {
            return this.externalTableListService.Create(ExternalTableList);
        }

        public MInteger Count(MExternalTableListSearchCriteria criteria)
        {
            return this.externalTableListService.Count(criteria);
        }

        public IList<MExternalTableListInfo> Search(MExternalTableListSearchCriteria criteria)
        {
            return this.externalTableListService.Search(criteria);
        }

        public MExternalTableListInfo Load(MCode code)
        {
            // A null from Get is read as a miss, so a code whose load returned null is asked for
            // again on every call.
            MExternalTableListInfo info = this.cache.Get(code);
            if (info != null)
            {
                return info;
            }
            info = this.externalTableListService.Load(code);
            // Stored even when null; the info is returned to the caller exactly as the service
            // produced it.
            this.cache.Put(code, info);
            return info;
        }

        public void Update(MCode tmpthisinstance, MExternalTableListData data)
        {
            // The cached entry is dropped after the update and the delete; Desactivate and
            // Reactivate only pass through, so a cached entry from Load stays as it was before them.
            this.externalTableListService.Update(tmpthisinstance, data);
            this.cache.Remove(tmpthisinstance);
        }

        public void Desactivate(MCode tmpthisinstance)
        {
            this.externalTableListService.Desactivate(tmpthisinstance);
        }

        public void Reactivate(MCode tmpthisinstance)
        {
            this.externalTableListService.Reactivate(tmpthisinstance);
        }

        public void Delete(MCode tmpthisinstance)
        {
            this.externalTableListService.Delete(tmpthisinstance);
            // Removed after the service call, so a later Load of the same code goes back to the
            // service.
            this.cache.Remove(tmpthisinstance);
        }
        
        /// <summary>
        /// Entry and value queries are not cached; each call reaches the wrapped service.
        /// </summary>
        public IList<MExternalTableListEntryData> SearchEntries(MExternalTableListLoadData data)
        {
            return this.externalTableListService.SearchEntries(data);
        }

        public MExternalTableListValuesEntriesData SearchValues(MExternalTableListLoadData data)
        {
            return this.externalTableListService.SearchValues(data);
        }

        public MInteger CountEntries(MExternalTableListLoadData criteria_)
        {
            return this.externalTableListService.CountEntries(criteria_);
        }

        public IList<MExternalTableListEntryFullInfo> SearchEntriesFullInfo(MExternalTableListLoadData criteria_)
        {
            return this.externalTableListService.SearchEntriesFullInfo(criteria_);
        }
    }
}
