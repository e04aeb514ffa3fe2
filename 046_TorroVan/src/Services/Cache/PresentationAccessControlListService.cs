/*
 * Wraps an IAccessControlListService and caches its reads in three in-memory caches, passing every
 * write through to the wrapped service. A search with no criteria is answered from a single cached
 * full list, and filling that list also stores each item by its code for Load. LoadInstance keeps
 * its own cache and hands out new objects built from the stored entries. Update, Desactivate,
 * Reactivate and Delete remove the affected code from both per-code caches and drop the full list
 * before calling the wrapped service, while Count and filtered searches always go straight
 * through.
 */
using System;
using System.Collections.Generic;
using TorroVan.DataCache;
using TorroVan.Messages;
using TorroVan.Tools;
using TorroVan.Types;

namespace TorroVan.Services.Cache {
    public class PresentationAccessControlListService : IAccessControlListService, IService {

        private IAccessControlListService accessControlListService;
        /// <summary>
        /// Per-code list entries, filled from the full unfiltered search and by Load when a code is
        /// missing.
        /// </summary>
        private Cache<MCode, MAccessControlListInfo> cache;
        /// <summary>
        /// Instance entries keyed by code, filled only by LoadInstance; callers never receive these
        /// stored objects themselves.
        /// </summary>
        private Cache<MCode, MAccessControlListInstanceInfo> cacheInstance;
        /// <summary>
        /// Holds at most one entry, under the empty-string key, for the result of a criteria-free
        /// search; removing that key makes the next unfiltered Search or Load query the wrapped
        /// service again.
        /// </summary>
        private Cache<string, IList<MAccessControlListInfo>> cacheFull;

        public PresentationAccessControlListService(IAccessControlListService accessControlListService)
        {
            this.accessControlListService = accessControlListService;
            this.cache = new Cache<MCode, MAccessControlListInfo>();
            this.cacheInstance = new Cache<MCode, MAccessControlListInstanceInfo>();
            this.cacheFull = new Cache<string, IList<MAccessControlListInfo>>();
        }

        /// <summary>
        /// Returns the cached full list if present; otherwise runs an empty-criteria search, stores
        /// every item by its code and caches the list. When the list is already cached, the
        /// per-code cache is left as it is.
        /// </summary>
        private IList<MAccessControlListInfo> FillCacheIfRequired()
        {
            if (cacheFull.Contains(string.Empty))
            {
                return cacheFull.Get(string.Empty);
            }
            MAccessControlListSearchCriteria tmpcriteria = new MAccessControlListSearchCriteria();
            /* do not specify any value in the criteria */
            IList<MAccessControlListInfo> result = accessControlListService.Search(tmpcriteria);
            foreach (MAccessControlListInfo item in result)
            {
                cache.Put(item.Code, item);
            }
            cacheFull.Put(string.Empty, result);
            return result;
        }

        #region  TorroVan.Interfaces.IAccessControlListService implementations

        /// <summary>
        /// Only the full list is dropped, since a newly created code has no per-code entry yet.
        /// </summary>
        public MCode Create(MAccessControlListCreateData tmpparamaccesControlList)
        {
            /* clean cache */
            cacheFull.Remove(string.Empty);
            return accessControlListService.Create(tmpparamaccesControlList);
        }

        public MInteger Count(MAccessControlListSearchCriteria tmpparamcriteria)
        {
            return accessControlListService.Count(tmpparamcriteria);
        }

        public IList<MAccessControlListInfo> Search(MAccessControlListSearchCriteria criteria)
        {
            // The cache is used only when every filter and paging field is unset; for example,
            // setting only Paging sends the call to the wrapped service. Ids and States must be
            // non-null, since their Count is read.
            if ((criteria.CodeContaining == null) && (criteria.LabelContaining == null) && (criteria.DescriptionContaining == null) && (criteria.Id == null) && (criteria.Ids.Count == 0) && (criteria.State == null) && (criteria.States.Count == 0) && (criteria.Paging == null))
            {
                return FillCacheIfRequired();
            }
            else {
                return accessControlListService.Search(criteria);
            }
        }

        public MAccessControlListInfo Load(MCode tmpparamcode)
        {
            /* fill cache first */
            FillCacheIfRequired();
            MAccessControlListInfo tmpparamaccesControlList = cache.Get(tmpparamcode);
            if (tmpparamaccesControlList != null)
            {
                return tmpparamaccesControlList;
            }
            // A code that was not in the full list is fetched on its own and stored, so later
            // Loads of it hit the cache.
            tmpparamaccesControlList = accessControlListService.Load(tmpparamcode);
            cache.Put(tmpparamcode, tmpparamaccesControlList);
            return tmpparamaccesControlList;
        }

        public MAccessControlListInstanceInfo LoadInstance(MCode tmpparamcode)
        {
            MAccessControlListInstanceInfo tmpparamaccesControlList = cacheInstance.Get(tmpparamcode);
            if (tmpparamaccesControlList != null)
            {
                // A new object is built from the cached entry, so changes made by a caller do not
                // reach the cache.
                return new MAccessControlListInstanceInfo(tmpparamaccesControlList);
            }
            tmpparamaccesControlList = accessControlListService.LoadInstance(tmpparamcode);
            cacheInstance.Put(tmpparamcode, tmpparamaccesControlList);
            return new MAccessControlListInstanceInfo(tmpparamaccesControlList);
        }

        public void Update(MCode tmpthisinstance, MAccessControlListData tmpparamdata)
        {
            // Evicting before delegating means that if the wrapped call throws, no stale entry is
            // left behind; Desactivate, Reactivate and Delete follow the same order.
            cache.Remove(tmpthisinstance);
            cacheInstance.Remove(tmpthisinstance);
            cacheFull.Remove(string.Empty);
            accessControlListService.Update(tmpthisinstance, tmpparamdata);
        }

        public void Desactivate(MCode tmpthisinstance)
        {
            cache.Remove(tmpthisinstance);
            cacheInstance.Remove(tmpthisinstance);
            cacheFull.Remove(string.Empty);
            accessControlListService.Desactivate(tmpthisinstance);
        }

        public void Reactivate(MCode tmpthisinstance)
        {
            cache.Remove(tmpthisinstance);
            cacheInstance.Remove(tmpthisinstance);
            cacheFull.Remove(string.Empty);
            accessControlListService.Reactivate(tmpthisinstance);
        }

        public void Delete(MCode tmpthisinstance)
        {
            cache.Remove(tmpthisinstance);
            cacheInstance.Remove(tmpthisinstance);
            cacheFull.Remove(string.Empty);
            accessControlListService.Delete(tmpthisinstance);
        }

        #endregion
    }
}
