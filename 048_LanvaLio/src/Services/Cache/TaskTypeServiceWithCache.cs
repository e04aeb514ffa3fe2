using LanvaLio.Connection;
using LanvaLio.DataCache;
using LanvaLio.Messages;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanvaLio.Services.Cache
{
    /// <summary>
    /// Decorator for TaskTypeService with caching support
    /// Wraps the original service and adds caching layer for read operations
    /// </summary>
    internal sealed class TaskTypeServiceWithCache : ITaskTypeService
    {
        /// <summary>
        /// Every call goes through this wrapped service. The cache only keeps Load results.
        /// </summary>
        private readonly ITaskTypeService taskTypeService;
        /// <summary>
        /// The entries are keyed by the current database and the code, so equal codes in different
        /// databases are stored apart.
        /// </summary>
        private readonly DatabaseCache<MCode, MTaskTypeInfo> cache = 
            DatabaseCacheFactory.GetCache<MCode, MTaskTypeInfo>("task_type_info");

        /// <summary>
        /// Constructor with the original service to wrap
        /// </summary>
        public TaskTypeServiceWithCache(ITaskTypeService taskTypeService)
        {
            // Sharing the wrapped service means the connection, and so the database used in cache
            // keys, is always the wrapped service's.
            this.taskTypeService = taskTypeService;
        }

        /// <summary>
        /// Get the connection from the wrapped service
        /// </summary>
        public LanvaLio.Connection.IConnection Connection
        {
            // This is read on every cache access, so switching database on the connection moves
            // later lookups to that database's entries.
            get { return taskTypeService.Connection; }
        }

        /// <summary>
        /// Create operation - delegates to wrapped service (no caching for write operations)
        /// </summary>
        public MCode Create(MTaskTypeCreateData tmpparamdefinition)
        {
            return taskTypeService.Create(tmpparamdefinition);
        }

        public Task<MCode> CreateAsync(MTaskTypeCreateData tmpparamdefinition)
        {
            return taskTypeService.CreateAsync(tmpparamdefinition);
        }

        /// <summary>
        /// Count operation - delegates to wrapped service (no caching for count operations)
        /// </summary>
        public MInteger Count(MTaskTypeSearchCriteria tmpparamcriteria)
        {
            return taskTypeService.Count(tmpparamcriteria);
        }

        public Task<MInteger> CountAsync(MTaskTypeSearchCriteria tmpparamcriteria)
        {
            return taskTypeService.CountAsync(tmpparamcriteria);
        }

        /// <summary>
        /// SearchInfo operation - delegates to wrapped service (no caching for search operations)
        /// </summary>
        public IList<MTaskTypeInfo> SearchInfo(MTaskTypeSearchCriteria tmpparamcriteria)
        {
            return taskTypeService.SearchInfo(tmpparamcriteria);
        }

        public Task<IList<MTaskTypeInfo>> SearchInfoAsync(MTaskTypeSearchCriteria tmpparamcriteria)
        {
            return taskTypeService.SearchInfoAsync(tmpparamcriteria);
        }

        /// <summary>
        /// SearchCode operation - delegates to wrapped service (no caching for search operations)
        /// </summary>
        public IList<MCode> SearchCode(MTaskTypeSearchCriteria tmpparamcriteria)
        {
            return taskTypeService.SearchCode(tmpparamcriteria);
        }

        public Task<IList<MCode>> SearchCodeAsync(MTaskTypeSearchCriteria tmpparamcriteria)
        {
            return taskTypeService.SearchCodeAsync(tmpparamcriteria);
        }

        /// <summary>
        /// Load operation - with caching support
        /// </summary>
        public MTaskTypeInfo Load(MCode tmpparaminstance)
        {
            // A null from the cache counts as a miss, so a Load that returned null is fetched
            // again on the next call.
            MTaskTypeInfo retour = cache.Get(this.Connection.CurrentDatabase, tmpparaminstance);
            if (retour != null)
            {
                return retour;
            }

            // If the wrapped Load throws, Put is skipped and the cache stays unchanged.
            retour = taskTypeService.Load(tmpparaminstance);
            cache.Put(this.Connection.CurrentDatabase, tmpparaminstance, retour);
            return retour;
        }

        public async Task<MTaskTypeInfo> LoadAsync(MCode tmpparaminstance)
        {
            // This follows the same rule as Load: a null means a miss, and anything else is
            // returned without a remote call.
            MTaskTypeInfo retour = cache.Get(this.Connection.CurrentDatabase, tmpparaminstance);
            if (retour != null)
            {
                return retour;
            }

            // The database is read again after the await, so a database switch during the call
            // stores the entry under the new database.
            retour = await taskTypeService.LoadAsync(tmpparaminstance);
            cache.Put(this.Connection.CurrentDatabase, tmpparaminstance, retour);
            return retour;
        }

        /// <summary>
        /// Update operation - with cache invalidation
        /// </summary>
        public void Update(MCode tmpthisinstance, MTaskTypeData tmpparamdata)
        {
            // The entry is removed only after the change succeeds. If Update throws, the old
            // cached value is kept.
            taskTypeService.Update(tmpthisinstance, tmpparamdata);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        public async Task UpdateAsync(MCode tmpthisinstance, MTaskTypeData tmpparamdata)
        {
            // Awaiting first means the entry is dropped only after the remote update has finished
            // without error.
            await taskTypeService.UpdateAsync(tmpthisinstance, tmpparamdata);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        /// <summary>
        /// Desactivate operation - with cache invalidation
        /// </summary>
        public void Desactivate(MCode tmpthisinstance)
        {
            // Deactivation changes the loaded info, so the cached copy is dropped once the call
            // returns.
            taskTypeService.Desactivate(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        public async Task DesactivateAsync(MCode tmpthisinstance)
        {
            await taskTypeService.DesactivateAsync(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        /// <summary>
        /// Reactivate operation - with cache invalidation
        /// </summary>
        public void Reactivate(MCode tmpthisinstance)
        {
            taskTypeService.Reactivate(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        public async Task ReactivateAsync(MCode tmpthisinstance)
        {
            await taskTypeService.ReactivateAsync(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        /// <summary>
        /// Delete operation - with cache invalidation
        /// </summary>
        public void Delete(MCode tmpthisinstance)
        {
            // A failed Delete leaves the entry cached, because Remove is never reached.
            taskTypeService.Delete(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        public async Task DeleteAsync(MCode tmpthisinstance)
        {
            await taskTypeService.DeleteAsync(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }
    }
}
