/*
 * Puts a read-through cache, scoped per database, in front of an IIndexModelService for single
 * index models fetched by code, and forwards every other call unchanged. A Load looks up the cache
 * under Connection.CurrentDatabase and the code, asks the wrapped service only on a miss, and
 * stores what it gets. Update, Desactivate, Reactivate and Delete, sync and async, call the
 * wrapped service and then evict the code's entry, so a later Load sees the change. Create and all
 * the count and search forms leave the cache alone.
 */
using LanvaLio.Messages;
using System;

namespace LanvaLio.Services.Cache
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using LanvaLio.Connection;

    ///<summary>
    ///Cached version of service {@link IndexModelServiceWithCache}.
    ///</summary>
    internal sealed class IndexModelServiceWithCache : IIndexModelService
    {
        /// <summary>
        /// The wrapped service performs every operation and supplies the connection whose
        /// CurrentDatabase scopes the cache keys.
        /// </summary>
        readonly IIndexModelService indexModelService;
        /// <summary>
        /// Cache obtained from the factory by name as each instance is constructed. Its keys pair a
        /// database with an MCode.
        /// </summary>
        readonly LanvaLio.DataCache.DatabaseCache<LanvaLio.Messages.MCode, LanvaLio.Messages.MIndexModelInfo> cache =
            LanvaLio.DataCache.DatabaseCacheFactory.GetCache<LanvaLio.Messages.MCode, LanvaLio.Messages.MIndexModelInfo>("index_model_info");

        public IndexModelServiceWithCache(IIndexModelService indexModelService)
        {
            this.indexModelService = indexModelService;
        }

        public IConnection Connection
        {
            get { return this.indexModelService.Connection; }
        }

        /// <summary>
        /// Create returns the new code but does not add anything to the cache; the first Load of
        /// that code will miss and fill it.
        /// </summary>
        public MCode Create(MIndexModelCreateData tmpparamdefinition)
        {
            return this.indexModelService.Create(tmpparamdefinition);
        }

        public Task<MCode> CreateAsync(MIndexModelCreateData tmpparamdefinition)
        {
            return this.indexModelService.CreateAsync(tmpparamdefinition);
        }

        /// <summary>
        /// On a hit the cached object is returned and the inner service is not called. For example,
        /// Load(x) twice in the same database calls the inner Load once; after Update(x, ...) a
        /// third Load calls it again. A null from the inner Load is still passed to Put, but any
        /// null from Get counts as a miss.
        /// </summary>
        public MIndexModelInfo Load(MCode tmpparaminstance)
        {
            MIndexModelInfo entity = cache.Get(this.Connection.CurrentDatabase, tmpparaminstance);

            if (entity != null) return entity;

            entity = this.indexModelService.Load(tmpparaminstance);
            cache.Put(this.Connection.CurrentDatabase, tmpparaminstance, entity);

            return entity;
        }

        /// <summary>
        /// Async form of Load. The second read of CurrentDatabase happens after the await, so the
        /// key uses the database current at that point.
        /// </summary>
        public async Task<MIndexModelInfo> LoadAsync(MCode tmpparaminstance)
        {
            MIndexModelInfo entity = cache.Get(this.Connection.CurrentDatabase, tmpparaminstance);

            if (entity != null) return entity;

            entity = await this.indexModelService.LoadAsync(tmpparaminstance);
            cache.Put(this.Connection.CurrentDatabase, tmpparaminstance, entity);

            return entity;
        }

        public MInteger Count(MIndexModelSearchCriteria tmpparamcriteria)
        {
            return this.indexModelService.Count(tmpparamcriteria);
        }

        public Task<MInteger> CountAsync(MIndexModelSearchCriteria tmpparamcriteria)
        {
            return this.indexModelService.CountAsync(tmpparamcriteria);
        }

        /// <summary>
        /// The parameterless Search, SearchId and SearchWithCriteria all forward directly. The
        /// infos they return are not added to the cache, even though they have the same type as
        /// Load's result.
        /// </summary>
        public IList<MIndexModelInfo> Search()
        {
            return this.indexModelService.Search();
        }

        public Task<IList<MIndexModelInfo>> SearchAsync()
        {
            return this.indexModelService.SearchAsync();
        }

        public IList<MCode> SearchId(MIndexModelSearchCriteria tmpparamcriteria)
        {
            return this.indexModelService.SearchId(tmpparamcriteria);
        }

        public Task<IList<MCode>> SearchIdAsync(MIndexModelSearchCriteria tmpparamcriteria)
        {
            return this.indexModelService.SearchIdAsync(tmpparamcriteria);
        }

        public IList<MIndexModelInfo> SearchWithCriteria(MIndexModelSearchCriteria tmpparamcriteria)
        {
            return this.indexModelService.SearchWithCriteria(tmpparamcriteria);
        }

        public Task<IList<MIndexModelInfo>> SearchWithCriteriaAsync(MIndexModelSearchCriteria tmpparamcriteria)
        {
            return this.indexModelService.SearchWithCriteriaAsync(tmpparamcriteria);
        }

        /// <summary>
        /// Eviction follows the inner call, so an update that throws leaves the cached entry
        /// untouched.
        /// </summary>
        public void Update(MCode tmpthisinstance, MIndexModelData tmpparammodel)
        {
            this.indexModelService.Update(tmpthisinstance, tmpparammodel);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        public async Task UpdateAsync(MCode tmpthisinstance, MIndexModelData tmpparammodel)
        {
            await this.indexModelService.UpdateAsync(tmpthisinstance, tmpparammodel);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        public void Desactivate(MCode tmpthisinstance)
        {
            this.indexModelService.Desactivate(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        /// <summary>
        /// Awaiting before Remove keeps the same order as Desactivate: the entry is dropped only
        /// after the inner task finishes without error.
        /// </summary>
        public async Task DesactivateAsync(MCode tmpthisinstance)
        {
            await this.indexModelService.DesactivateAsync(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        public void Reactivate(MCode tmpthisinstance)
        {
            this.indexModelService.Reactivate(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        public async Task ReactivateAsync(MCode tmpthisinstance)
        {
            await this.indexModelService.ReactivateAsync(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        public void Delete(MCode tmpthisinstance)
        {
            this.indexModelService.Delete(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        /// <summary>
        /// Deleting evicts the entry, so a later Load goes to the inner service rather than
        /// returning the deleted model from the cache.
        /// </summary>
        public async Task DeleteAsync(MCode tmpthisinstance)
        {
            await this.indexModelService.DeleteAsync(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }
    }
}
