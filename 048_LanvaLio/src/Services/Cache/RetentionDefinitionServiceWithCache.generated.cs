/*
 * Wraps an IRetentionDefinitionService so that retention definition infos loaded by code are
 * cached per database, and forwards every other call unchanged. Load and LoadAsync check the cache
 * under Connection.CurrentDatabase and the code, and call the wrapped service only on a miss,
 * storing its result. Update, Desactivate, Reactivate and Delete, sync and async, call the wrapped
 * service and then evict the code's entry, so the next Load reads current data. Create, Search and
 * Count bypass the cache.
 */
using LanvaLio.Messages;
using System;

namespace LanvaLio.Services.Cache
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using LanvaLio.Connection;

    ///<summary>
    ///Cached version of service {@link RetentionDefinitionServiceWithCache}.
    ///</summary>
    internal sealed class RetentionDefinitionServiceWithCache : IRetentionDefinitionService
    {
        /// <summary>
        /// The inner service does all the real work and provides the Connection whose
        /// CurrentDatabase scopes each cache key.
        /// </summary>
        readonly IRetentionDefinitionService retentionDefinitionService;
        /// <summary>
        /// Cache fetched from the factory by name for each instance. Entries map a (database, code)
        /// pair to a loaded definition info.
        /// </summary>
        readonly LanvaLio.DataCache.DatabaseCache<LanvaLio.Messages.MCode, LanvaLio.Messages.MRetentionDefinitionInfo> cache = LanvaLio.DataCache.DatabaseCacheFactory.GetCache<LanvaLio.Messages.MCode, LanvaLio.Messages.MRetentionDefinitionInfo>("retention_definition_info");

        public RetentionDefinitionServiceWithCache(IRetentionDefinitionService retentionDefinitionService)
        {
            this.retentionDefinitionService = retentionDefinitionService;
        }

        public IConnection Connection
        {
            get { return this.retentionDefinitionService.Connection; }
        }

        /// <summary>
        /// Create returns the new code but leaves the cache untouched; the first Load of that code
        /// fills it.
        /// </summary>
        public MCode Create(MRetentionDefinitionCreateData tmpparamdefinition)
        {
            return this.retentionDefinitionService.Create(tmpparamdefinition);
        }

        public Task<MCode> CreateAsync(MRetentionDefinitionCreateData tmpparamdefinition)
        {
            return this.retentionDefinitionService.CreateAsync(tmpparamdefinition);
        }

        /// <summary>
        /// Search and Count take criteria rather than a code, so they go straight to the inner
        /// service and never touch the cache.
        /// </summary>
        public IList<MRetentionDefinitionInfo> Search(MRetentionDefinitionSearchCriteria criteria)
        {
            return this.retentionDefinitionService.Search(criteria);
        }

        public Task<IList<MRetentionDefinitionInfo>> SearchAsync(MRetentionDefinitionSearchCriteria criteria)
        {
            return this.retentionDefinitionService.SearchAsync(criteria);
        }

        public MInteger Count(MRetentionDefinitionSearchCriteria tmpparamsearchCriteria)
        {
            return this.retentionDefinitionService.Count(tmpparamsearchCriteria);
        }

        public Task<MInteger> CountAsync(MRetentionDefinitionSearchCriteria tmpparamsearchCriteria)
        {
            return this.retentionDefinitionService.CountAsync(tmpparamsearchCriteria);
        }

        /// <summary>
        /// Example: in database A, the first Load(d) misses, loads from the inner service and
        /// stores the result under (A, d). Later Load(d) calls in A return that object without an
        /// inner call, until a mutator evicts it. A null from Get always counts as a miss,
        /// including a stored null.
        /// </summary>
        public MRetentionDefinitionInfo Load(MCode tmpparaminstance)
        {
            MRetentionDefinitionInfo entity = cache.Get(this.Connection.CurrentDatabase, tmpparaminstance);

            if (entity != null) return entity;

            entity = this.retentionDefinitionService.Load(tmpparaminstance);
            cache.Put(this.Connection.CurrentDatabase, tmpparaminstance, entity);

            return entity;
        }

        /// <summary>
        /// Same flow as Load. CurrentDatabase is read again once the inner task completes, and that
        /// value is used for Put.
        /// </summary>
        public async Task<MRetentionDefinitionInfo> LoadAsync(MCode tmpparaminstance)
        {
            MRetentionDefinitionInfo entity = cache.Get(this.Connection.CurrentDatabase, tmpparaminstance);

            if (entity != null) return entity;

            entity = await this.retentionDefinitionService.LoadAsync(tmpparaminstance);
            cache.Put(this.Connection.CurrentDatabase, tmpparaminstance, entity);

            return entity;
        }

        /// <summary>
        /// The update data goes to the inner service first, and the entry is removed only if that
        /// call returns without throwing; on failure the cached info is kept.
        /// </summary>
        public void Update(MCode tmpthisinstance, MRetentionDefinitionUpdateData tmpparamdefinition)
        {
            this.retentionDefinitionService.Update(tmpthisinstance, tmpparamdefinition);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        public async Task UpdateAsync(MCode tmpthisinstance, MRetentionDefinitionUpdateData tmpparamdefinition)
        {
            await this.retentionDefinitionService.UpdateAsync(tmpthisinstance, tmpparamdefinition);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        public void Desactivate(MCode tmpthisinstance)
        {
            this.retentionDefinitionService.Desactivate(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        /// <summary>
        /// Eviction waits for the awaited inner call, so it happens only after successful
        /// deactivation.
        /// </summary>
        public async Task DesactivateAsync(MCode tmpthisinstance)
        {
            await this.retentionDefinitionService.DesactivateAsync(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        public void Reactivate(MCode tmpthisinstance)
        {
            this.retentionDefinitionService.Reactivate(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        public async Task ReactivateAsync(MCode tmpthisinstance)
        {
            await this.retentionDefinitionService.ReactivateAsync(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        /// <summary>
        /// Deleting evicts the entry, so a later Load asks the inner service rather than returning
        /// the deleted definition from the cache.
        /// </summary>
        public void Delete(MCode tmpthisinstance)
        {
            this.retentionDefinitionService.Delete(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        public async Task DeleteAsync(MCode tmpthisinstance)
        {
            await this.retentionDefinitionService.DeleteAsync(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }
    }
}
