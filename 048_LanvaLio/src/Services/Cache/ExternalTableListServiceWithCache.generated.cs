/*
 * Wraps an IExternalTableListService so that loading one external table list by its code goes
 * through a cache scoped to the current database, and forwards every other call unchanged. Load
 * and LoadAsync look up the pair of Connection.CurrentDatabase and the code, and on a miss ask the
 * wrapped service and store what it returns. Update, Desactivate, Reactivate and Delete, in both
 * forms, run on the wrapped service first and then drop that code's entry, so the next Load reads
 * fresh data. Create, Count, Search and the entry and value queries never read or write the cache.
 */
using LanvaLio.Messages;
using System;

namespace LanvaLio.Services.Cache
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using LanvaLio.Connection;

    ///<summary>
    ///Cached version of service {@link ExternalTableListServiceWithCache}.
    ///</summary>
    internal sealed class ExternalTableListServiceWithCache : IExternalTableListService
    {
        /// <summary>
        /// The inner service does all the real work. Every method here ends up calling it, and its
        /// Connection decides which database the cache keys use.
        /// </summary>
        readonly IExternalTableListService externalTableListService;
        /// <summary>
        /// Cache of loaded infos, keyed by database plus code and fetched from the factory by name
        /// when each instance is built. Only the Load paths fill it, and only the mutating methods
        /// remove entries from it.
        /// </summary>
        readonly LanvaLio.DataCache.DatabaseCache<LanvaLio.Messages.MCode, LanvaLio.Messages.MExternalTableListInfo> cache =
            LanvaLio.DataCache.DatabaseCacheFactory.GetCache<LanvaLio.Messages.MCode, LanvaLio.Messages.MExternalTableListInfo>("external_table_list_info");

        public ExternalTableListServiceWithCache(IExternalTableListService externalTableListService)
        {
            this.externalTableListService = externalTableListService;
        }

        /// <summary>
        /// The inner connection is passed through. Its CurrentDatabase is read on every cache
        /// access, so the same code in two databases gets two separate entries.
        /// </summary>
        public IConnection Connection
        {
            get { return this.externalTableListService.Connection; }
        }

        public MCode Create(MExternalTableListCreateData externalTableList)
        {
            return this.externalTableListService.Create(externalTableList);
        }

        public Task<MCode> CreateAsync(MExternalTableListCreateData externalTableList)
        {
            return this.externalTableListService.CreateAsync(externalTableList);
        }

        public MInteger Count(MExternalTableListSearchCriteria criteria)
        {
            return this.externalTableListService.Count(criteria);
        }

        public Task<MInteger> CountAsync(MExternalTableListSearchCriteria criteria)
        {
            return this.externalTableListService.CountAsync(criteria);
        }

        /// <summary>
        /// Search results come straight from the inner service and are never stored in or checked
        /// against the cache.
        /// </summary>
        public IList<MExternalTableListInfo> Search(MExternalTableListSearchCriteria criteria)
        {
            return this.externalTableListService.Search(criteria);
        }

        public Task<IList<MExternalTableListInfo>> SearchAsync(MExternalTableListSearchCriteria criteria)
        {
            return this.externalTableListService.SearchAsync(criteria);
        }

        /// <summary>
        /// Read-through lookup. In database A, a first Load(c) misses, calls the inner Load and
        /// stores the result under (A, c). A second Load(c) in A returns that object without
        /// calling the inner service, while Load(c) in database B misses again. Any null from Get
        /// counts as a miss, so if the inner service returns null, that code reaches the inner
        /// service on every call.
        /// </summary>
        public MExternalTableListInfo Load(MCode code)
        {
            MExternalTableListInfo entity = cache.Get(this.Connection.CurrentDatabase, code);

            if (entity != null) return entity;

            entity = this.externalTableListService.Load(code);
            cache.Put(this.Connection.CurrentDatabase, code, entity);

            return entity;
        }

        /// <summary>
        /// Same lookup as Load. CurrentDatabase is read again after the await, so the entry goes
        /// under whichever database is current when the inner call completes.
        /// </summary>
        public async Task<MExternalTableListInfo> LoadAsync(MCode code)
        {
            MExternalTableListInfo entity = cache.Get(this.Connection.CurrentDatabase, code);

            if (entity != null) return entity;

            entity = await this.externalTableListService.LoadAsync(code);
            cache.Put(this.Connection.CurrentDatabase, code, entity);

            return entity;
        }

        /// <summary>
        /// The inner update runs first, and the entry is removed only if that call returns without
        /// throwing; on failure the cached copy stays as it was. After a successful update, the
        /// next Load of this code reloads from the inner service.
        /// </summary>
        public void Update(MCode tmpthisinstance, MExternalTableListData data)
        {
            this.externalTableListService.Update(tmpthisinstance, data);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        public async Task UpdateAsync(MCode tmpthisinstance, MExternalTableListData data)
        {
            await this.externalTableListService.UpdateAsync(tmpthisinstance, data);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        /// <summary>
        /// Follows the same order as Update: the inner call comes first, then the entry is evicted
        /// so a later Load does not return the pre-deactivation info.
        /// </summary>
        public void Desactivate(MCode tmpthisinstance)
        {
            this.externalTableListService.Desactivate(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        /// <summary>
        /// Awaiting before Remove means eviction waits until the inner task completes successfully.
        /// </summary>
        public async Task DesactivateAsync(MCode tmpthisinstance)
        {
            await this.externalTableListService.DesactivateAsync(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        public void Reactivate(MCode tmpthisinstance)
        {
            this.externalTableListService.Reactivate(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        public async Task ReactivateAsync(MCode tmpthisinstance)
        {
            await this.externalTableListService.ReactivateAsync(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        /// <summary>
        /// Deleting evicts the entry, so a later Load asks the inner service instead of returning
        /// the deleted info from the cache.
        /// </summary>
        public void Delete(MCode tmpthisinstance)
        {
            this.externalTableListService.Delete(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        public async Task DeleteAsync(MCode tmpthisinstance)
        {
            await this.externalTableListService.DeleteAsync(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        /// <summary>
        /// Entry, value and entry-count queries take load data rather than a code, so they bypass
        /// the cache entirely and are unaffected by the evictions above.
        /// </summary>
        public IList<MExternalTableListEntryData> SearchEntries(MExternalTableListLoadData data)
        {
            return this.externalTableListService.SearchEntries(data);
        }

        public Task<IList<MExternalTableListEntryData>> SearchEntriesAsync(MExternalTableListLoadData data)
        {
            return this.externalTableListService.SearchEntriesAsync(data);
        }

        public MExternalTableListValuesEntriesData SearchValues(MExternalTableListLoadData data)
        {
            return this.externalTableListService.SearchValues(data);
        }

        public Task<MExternalTableListValuesEntriesData> SearchValuesAsync(MExternalTableListLoadData data)
        {
            return this.externalTableListService.SearchValuesAsync(data);
        }

        public MInteger CountEntries(MExternalTableListLoadData data)
        {
            return this.externalTableListService.CountEntries(data);
        }

        public Task<MInteger> CountEntriesAsync(MExternalTableListLoadData data)
        {
            return this.externalTableListService.CountEntriesAsync(data);
        }

        public IList<MExternalTableListEntryFullInfo> SearchEntriesFullInfo(MExternalTableListLoadData data)
        {
            return this.externalTableListService.SearchEntriesFullInfo(data);
        }

        public Task<IList<MExternalTableListEntryFullInfo>> SearchEntriesFullInfoAsync(MExternalTableListLoadData data)
        {
            return this.externalTableListService.SearchEntriesFullInfoAsync(data);
        }
    }
}
