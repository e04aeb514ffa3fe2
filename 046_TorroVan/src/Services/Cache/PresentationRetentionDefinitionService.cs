using System;
using System.Collections.Generic;

using TorroVan;
using TorroVan.DataCache;
using TorroVan.Messages;
using TorroVan.Services;
using TorroVan.Types;

namespace TorroVan.Services.Cache
{
    /// <summary>
    /// Wraps a retention definition service with two caches. One holds single definitions by code.
    /// The other holds the unfiltered full list under an empty string key.
    /// </summary>
    public class PresentationRetentionDefinitionService : IRetentionDefinitionService , IService
    {
        private IRetentionDefinitionService retentionDefinitionService;
        private Cache<MCode, MRetentionDefinitionInfo> cache;
        /// <summary>
        /// This cache only ever holds the single list stored under the empty string key.
        /// </summary>
        private Cache<String, IList<MRetentionDefinitionInfo>> cacheFull;

        public PresentationRetentionDefinitionService(IRetentionDefinitionService retentionDefinitionService)
        {
            this.retentionDefinitionService = retentionDefinitionService;
            this.cache = new Cache<MCode, MRetentionDefinitionInfo>();
            this.cacheFull = new Cache<string, IList<MRetentionDefinitionInfo>>();
        }

        /// <summary>
        /// Loads the full list once, stores it, and seeds the per-code cache from it. Later Loads
        /// for those codes are then served without a call.
        /// </summary>
        private IList<MRetentionDefinitionInfo> FillCacheIfRequired()
        {
            var results = this.cacheFull.Get(String.Empty);
            if (results == null)
            {
                results = this.retentionDefinitionService.Search(new MRetentionDefinitionSearchCriteria());
                this.cacheFull.Put(String.Empty, results);
                // The per-code entries are added only when the full list is fetched, not when it
                // is served from the cache.
                foreach (var result in results)
                {
                    this.cache.Put(result.Code, result);
                }
            }
            return results;
        }

        public MCode Create(MRetentionDefinitionCreateData tmpparamdefinition)
        {
            MCode code = retentionDefinitionService.Create(tmpparamdefinition);
            this.cacheFull.Remove(String.Empty);
            return code;
        }

        /// <summary>
        /// A null criteria or one with no filter and no paging set is served from the cached full
        /// list. Any filter or a paging goes to the wrapped service.
        /// </summary>
        public IList<MRetentionDefinitionInfo> Search(MRetentionDefinitionSearchCriteria criteria)
        {
            if (criteria == null)
                return this.FillCacheIfRequired();

            // Every filter and the paging must be unset to count as "no filter". A new criteria
            // field not listed here would be ignored whenever the others are empty. Ids and States
            // must not be null, since Count is read on them.
            if (criteria.Action == null && criteria.CodeContaining == null && criteria.LabelContaining == null && criteria.DescriptionContaining == null && criteria.Id == null && criteria.Ids.Count == 0 && criteria.State == null && criteria.States.Count == 0 && criteria.RetMinMinDuration == null && !criteria.RetMinMaxDuration.HasValue && !criteria.RetVerMinDuration.HasValue && !criteria.RetVerMaxDuration.HasValue && criteria.Paging == null)
                return this.FillCacheIfRequired();

            return this.retentionDefinitionService.Search(criteria);
        }

        public MInteger Count(MRetentionDefinitionSearchCriteria tmpparamsearchCriteria)
        {
            return retentionDefinitionService.Count(tmpparamsearchCriteria);
        }

        /// <summary>
        /// A null from the cache counts as a miss, so a definition that loads as null is requested
        /// again each time.
        /// </summary>
        public MRetentionDefinitionInfo Load(MCode tmpparaminstance)
        {
            MRetentionDefinitionInfo info = this.cache.Get(tmpparaminstance);
            if (info != null)
                return info;

            info = retentionDefinitionService.Load(tmpparaminstance);
            this.cache.Put(tmpparaminstance, info);

            return info;
        }

        /// <summary>
        /// The per-code entry is removed and the cached full list is cleared, so Search with no
        /// filter reloads the definition.
        /// </summary>
        public void Update(MCode tmpthisinstance, MRetentionDefinitionUpdateData tmpparamdefinition)
        {
            retentionDefinitionService.Update(tmpthisinstance, tmpparamdefinition);
            this.cache.Remove(tmpthisinstance);
            this.cacheFull.Remove(String.Empty);
        }

        public void Desactivate(MCode tmpthisinstance)
        {
            retentionDefinitionService.Desactivate(tmpthisinstance);
            this.cache.Remove(tmpthisinstance);
            this.cacheFull.Remove(String.Empty);
        }

        public void Reactivate(MCode tmpthisinstance)
        {
            retentionDefinitionService.Reactivate(tmpthisinstance);
            this.cache.Remove(tmpthisinstance);
            this.cacheFull.Remove(String.Empty);
        }

        /// <summary>
        /// After delete, the full list cached for unfiltered Search is cleared as well.
        /// </summary>
        public void Delete(MCode tmpthisinstance)
        {
            retentionDefinitionService.Delete(tmpthisinstance);
            this.cache.Remove(tmpthisinstance);
            this.cacheFull.Remove(String.Empty);
        }
    }
}
