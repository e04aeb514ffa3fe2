/*
 * Keeps single life-cycle infos, loaded by code, in a cache scoped to the connection's current
 * database, in front of an ILifeCycleService. Load fills the cache on a miss. Update, Desactivate,
 * Reactivate and Delete remove the code's entry, while Create, Count and Search pass straight
 * through. Every mutator except DeleteAsync calls the inner service before evicting; DeleteAsync
 * evicts first and returns the inner task.
 */
using LanvaLio.Messages;
using System;

namespace LanvaLio.Services.Cache
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using LanvaLio.Connection;

    ///<summary>
    ///Cached version of service {@link LifeCycleServiceWithCache}.
    ///</summary>
    internal sealed class LifeCycleServiceWithCache : ILifeCycleService
    {
        /// <summary>
        /// The wrapped service performs every operation, and its Connection provides the database
        /// half of each cache key.
        /// </summary>
        readonly ILifeCycleService lifeCycleService;
        /// <summary>
        /// Cache fetched from the factory by name for each instance, mapping (database, code) to a
        /// loaded info.
        /// </summary>
        readonly LanvaLio.DataCache.DatabaseCache<LanvaLio.Messages.MCode, LanvaLio.Messages.MLifeCycleInfo> cache =
            LanvaLio.DataCache.DatabaseCacheFactory.GetCache<LanvaLio.Messages.MCode, LanvaLio.Messages.MLifeCycleInfo>("life_cycle_info");

        public LifeCycleServiceWithCache(ILifeCycleService lifeCycleService)
        {
            this.lifeCycleService = lifeCycleService;
        }

        public IConnection Connection
        {
            get { return this.lifeCycleService.Connection; }
        }

        /// <summary>
        /// Create takes an MFSM and returns nothing, and it neither reads nor writes the cache.
        /// </summary>
        public void Create(MFSM tmpparamlifeCycle)
        {
            this.lifeCycleService.Create(tmpparamlifeCycle);
        }

        public Task CreateAsync(MFSM tmpparamlifeCycle)
        {
            return this.lifeCycleService.CreateAsync(tmpparamlifeCycle);
        }

        public MInteger Count(MLifeCycleSearchCriteria tmpparamcriteria)
        {
            return this.lifeCycleService.Count(tmpparamcriteria);
        }

        public Task<MInteger> CountAsync(MLifeCycleSearchCriteria tmpparamcriteria)
        {
            return this.lifeCycleService.CountAsync(tmpparamcriteria);
        }

        public IList<MLifeCycleInfo> Search(MLifeCycleSearchCriteria tmpparamcriteria)
        {
            return this.lifeCycleService.Search(tmpparamcriteria);
        }

        public Task<IList<MLifeCycleInfo>> SearchAsync(MLifeCycleSearchCriteria tmpparamcriteria)
        {
            return this.lifeCycleService.SearchAsync(tmpparamcriteria);
        }

        /// <summary>
        /// The lookup key is (CurrentDatabase, tmpparamcode). A hit returns the cached object
        /// directly; a miss loads from the inner service and stores whatever comes back. A stored
        /// null still reads as a miss on the next call.
        /// </summary>
        public MLifeCycleInfo Load(MCode tmpparamcode)
        {
            MLifeCycleInfo entity = cache.Get(this.Connection.CurrentDatabase, tmpparamcode);

            if (entity != null) return entity;

            entity = this.lifeCycleService.Load(tmpparamcode);
            cache.Put(this.Connection.CurrentDatabase, tmpparamcode, entity);

            return entity;
        }

        /// <summary>
        /// Same flow as Load, except that CurrentDatabase is read once before and once after the
        /// await.
        /// </summary>
        public async Task<MLifeCycleInfo> LoadAsync(MCode tmpparamcode)
        {
            MLifeCycleInfo entity = cache.Get(this.Connection.CurrentDatabase, tmpparamcode);

            if (entity != null) return entity;

            entity = await this.lifeCycleService.LoadAsync(tmpparamcode);
            cache.Put(this.Connection.CurrentDatabase, tmpparamcode, entity);

            return entity;
        }

        /// <summary>
        /// Update takes a whole MFSM. The entry is evicted only after the inner call returns
        /// normally, so a failed update leaves the cached info in place.
        /// </summary>
        public void Update(MCode tmpthisinstance, MFSM tmpparamdata)
        {
            this.lifeCycleService.Update(tmpthisinstance, tmpparamdata);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        public async Task UpdateAsync(MCode tmpthisinstance, MFSM tmpparamdata)
        {
            await this.lifeCycleService.UpdateAsync(tmpthisinstance, tmpparamdata);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        /// <summary>
        /// Same order as Update: the inner call comes first, then the code's entry is removed so
        /// the next Load reloads it.
        /// </summary>
        public void Desactivate(MCode tmpthisinstance)
        {
            this.lifeCycleService.Desactivate(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        public async Task DesactivateAsync(MCode tmpthisinstance)
        {
            await this.lifeCycleService.DesactivateAsync(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        public void Reactivate(MCode tmpthisinstance)
        {
            this.lifeCycleService.Reactivate(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        public async Task ReactivateAsync(MCode tmpthisinstance)
        {
            await this.lifeCycleService.ReactivateAsync(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        public void Delete(MCode tmpthisinstance)
        {
            this.lifeCycleService.Delete(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        /// <summary>
        /// Unlike the other mutators, the entry is removed before the inner delete starts, and the
        /// inner task is handed back without being awaited. Removal therefore happens whether or
        /// not the delete later succeeds, and any failure reaches the caller through the returned
        /// task.
        /// </summary>
        public Task DeleteAsync(MCode tmpthisinstance)
        {
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
            return this.lifeCycleService.DeleteAsync(tmpthisinstance);
        }
    }
}
