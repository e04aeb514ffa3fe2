/*
 * Adds a cache, scoped per database, for link category infos loaded by code on top of an
 * ILinkCategoryService, and forwards everything else. Load and LoadAsync consult the cache under
 * Connection.CurrentDatabase and the code, and go to the wrapped service only on a miss. Each
 * change to a category, including UpdateRules, first runs on the wrapped service and then removes
 * that code's entry, so the next Load fetches it again. Create, Count and Search neither read nor
 * fill the cache.
 */
using LanvaLio.Messages;
using System;

namespace LanvaLio.Services.Cache
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using LanvaLio.Connection;

    ///<summary>
    ///Cached version of service {@link LinkCategoryServiceWithCache}.
    ///</summary>
    internal sealed class LinkCategoryServiceWithCache : ILinkCategoryService
    {
        /// <summary>
        /// The wrapped service does all the real work; its Connection decides which database the
        /// cache entries belong to.
        /// </summary>
        readonly ILinkCategoryService linkCategoryService;
        /// <summary>
        /// Cache taken from the factory by name when each instance is created, keyed by database
        /// and category code.
        /// </summary>
        readonly LanvaLio.DataCache.DatabaseCache<LanvaLio.Messages.MCode, LanvaLio.Messages.MLinkCategoryInfo> cache =
            LanvaLio.DataCache.DatabaseCacheFactory.GetCache<LanvaLio.Messages.MCode, LanvaLio.Messages.MLinkCategoryInfo>("link_category_info");

        public LinkCategoryServiceWithCache(ILinkCategoryService linkCategoryService)
        {
            this.linkCategoryService = linkCategoryService;
        }

        public IConnection Connection
        {
            get { return this.linkCategoryService.Connection; }
        }

        /// <summary>
        /// Create returns the new code without caching anything; the first Load of that code fills
        /// the entry.
        /// </summary>
        public MCode Create(MLinkCategoryCreateData tmpparamcategory)
        {
            return this.linkCategoryService.Create(tmpparamcategory);
        }

        public Task<MCode> CreateAsync(MLinkCategoryCreateData tmpparamcategory)
        {
            return this.linkCategoryService.CreateAsync(tmpparamcategory);
        }

        public MInteger Count(MLinkCategorySearchCriteria tmpparamcriteria)
        {
            return this.linkCategoryService.Count(tmpparamcriteria);
        }

        public Task<MInteger> CountAsync(MLinkCategorySearchCriteria tmpparamcriteria)
        {
            return this.linkCategoryService.CountAsync(tmpparamcriteria);
        }

        /// <summary>
        /// Search results are returned from the inner service as they are and are never placed in
        /// the cache.
        /// </summary>
        public IList<MLinkCategoryInfo> Search(MLinkCategorySearchCriteria tmpparamcriteria)
        {
            return this.linkCategoryService.Search(tmpparamcriteria);
        }

        public Task<IList<MLinkCategoryInfo>> SearchAsync(MLinkCategorySearchCriteria tmpparamcriteria)
        {
            return this.linkCategoryService.SearchAsync(tmpparamcriteria);
        }

        /// <summary>
        /// Example: in database A, Load(k) misses, calls the inner Load and stores the result under
        /// (A, k). The next Load(k) in A returns the stored object with no inner call. Any null
        /// from Get counts as a miss, so a null result keeps reaching the inner service.
        /// </summary>
        public MLinkCategoryInfo Load(MCode tmpparamid)
        {
            MLinkCategoryInfo entity = cache.Get(this.Connection.CurrentDatabase, tmpparamid);

            if (entity != null) return entity;

            entity = this.linkCategoryService.Load(tmpparamid);
            cache.Put(this.Connection.CurrentDatabase, tmpparamid, entity);

            return entity;
        }

        /// <summary>
        /// Async form of Load. CurrentDatabase is read again after the await, and the entry is
        /// stored under the database current at that moment.
        /// </summary>
        public async Task<MLinkCategoryInfo> LoadAsync(MCode tmpparamid)
        {
            MLinkCategoryInfo entity = cache.Get(this.Connection.CurrentDatabase, tmpparamid);

            if (entity != null) return entity;

            entity = await this.linkCategoryService.LoadAsync(tmpparamid);
            cache.Put(this.Connection.CurrentDatabase, tmpparamid, entity);

            return entity;
        }

        /// <summary>
        /// The inner update runs first, and Remove is reached only if it does not throw, so a
        /// failed update keeps the old cached info.
        /// </summary>
        public void Update(MCode tmpthisinstance, MLinkCategoryData tmpparamcategory)
        {
            this.linkCategoryService.Update(tmpthisinstance, tmpparamcategory);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        public async Task UpdateAsync(MCode tmpthisinstance, MLinkCategoryData tmpparamcategory)
        {
            await this.linkCategoryService.UpdateAsync(tmpthisinstance, tmpparamcategory);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        /// <summary>
        /// UpdateRules is handled like Update: after the inner call returns, the code's entry is
        /// evicted so the next Load reloads the category.
        /// </summary>
        public void UpdateRules(MCode tmpthisinstance, MLinkCategoryRules tmpparamrules)
        {
            this.linkCategoryService.UpdateRules(tmpthisinstance, tmpparamrules);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        public async Task UpdateRulesAsync(MCode tmpthisinstance, MLinkCategoryRules tmpparamrules)
        {
            await this.linkCategoryService.UpdateRulesAsync(tmpthisinstance, tmpparamrules);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        /// <summary>
        /// Deactivation follows the same inner-call-then-evict order.
        /// </summary>
        public void Desactivate(MCode tmpthisinstance)
        {
            this.linkCategoryService.Desactivate(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        public async Task DesactivateAsync(MCode tmpthisinstance)
        {
            await this.linkCategoryService.DesactivateAsync(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        public void Reactivate(MCode tmpthisinstance)
        {
            this.linkCategoryService.Reactivate(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        public async Task ReactivateAsync(MCode tmpthisinstance)
        {
            await this.linkCategoryService.ReactivateAsync(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        public void Delete(MCode tmpthisinstance)
        {
            this.linkCategoryService.Delete(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        /// <summary>
        /// Awaiting the inner delete before Remove means the entry is dropped only once the delete
        /// has completed without error.
        /// </summary>
        public async Task DeleteAsync(MCode tmpthisinstance)
        {
            await this.linkCategoryService.DeleteAsync(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }
    }
}
