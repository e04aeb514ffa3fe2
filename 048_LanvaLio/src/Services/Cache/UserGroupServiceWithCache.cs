using LanvaLio.Connection;
using LanvaLio.DataCache;
using LanvaLio.Messages;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanvaLio.Services.Cache
{
    /// <summary>
    /// Decorator for UserGroupService with caching support
    /// Wraps the original service and adds caching layer for read operations
    /// </summary>
    internal sealed class UserGroupServiceWithCache : IUserGroupService
    {
        private readonly IUserGroupService userGroupService;
        /// <summary>
        /// Load results are cached per database and code, in a cache obtained from the factory
        /// under this name.
        /// </summary>
        private readonly DatabaseCache<MCode, MUserGroupInfo> cache = 
            DatabaseCacheFactory.GetCache<MCode, MUserGroupInfo>("user_group_info");

        /// <summary>
        /// Constructor with the original service to wrap
        /// </summary>
        public UserGroupServiceWithCache(IUserGroupService userGroupService)
        {
            // The database used in cache keys comes from this service's connection, so both always
            // point at the same database.
            this.userGroupService = userGroupService;
        }

        /// <summary>
        /// Get the connection from the wrapped service
        /// </summary>
        public LanvaLio.Connection.IConnection Connection
        {
            // This is read on each cache access, so a change of database on the connection moves
            // lookups to that database's entries.
            get { return userGroupService.Connection; }
        }

        /// <summary>
        /// Create operation - delegates to wrapped service (no caching for write operations)
        /// </summary>
        public MCode Create(MUserGroupCreateData tmpparamdefinition)
        {
            return userGroupService.Create(tmpparamdefinition);
        }

        public Task<MCode> CreateAsync(MUserGroupCreateData tmpparamdefinition)
        {
            return userGroupService.CreateAsync(tmpparamdefinition);
        }

        /// <summary>
        /// Count operation - delegates to wrapped service (no caching for count operations)
        /// </summary>
        public MInteger Count(MUserGroupSearchCriteria tmpparamcriteria)
        {
            return userGroupService.Count(tmpparamcriteria);
        }

        public Task<MInteger> CountAsync(MUserGroupSearchCriteria tmpparamcriteria)
        {
            return userGroupService.CountAsync(tmpparamcriteria);
        }

        /// <summary>
        /// SearchCode operation - delegates to wrapped service (no caching for search operations)
        /// </summary>
        public IList<MCode> SearchCode(MUserGroupSearchCriteria tmpparamcriteria)
        {
            return userGroupService.SearchCode(tmpparamcriteria);
        }

        public Task<IList<MCode>> SearchCodeAsync(MUserGroupSearchCriteria tmpparamcriteria)
        {
            return userGroupService.SearchCodeAsync(tmpparamcriteria);
        }

        /// <summary>
        /// SearchShortInfo operation - delegates to wrapped service (no caching for search operations)
        /// </summary>
        public IList<MUserGroupShortInfo> SearchShortInfo(MUserGroupSearchCriteria tmpparamcriteria)
        {
            return userGroupService.SearchShortInfo(tmpparamcriteria);
        }

        public Task<IList<MUserGroupShortInfo>> SearchShortInfoAsync(MUserGroupSearchCriteria tmpparamcriteria)
        {
            return userGroupService.SearchShortInfoAsync(tmpparamcriteria);
        }

        /// <summary>
        /// SearchInfo operation - delegates to wrapped service (no caching for search operations)
        /// </summary>
        public IList<MUserGroupInfo> SearchInfo(MUserGroupSearchCriteria tmpparamcriteria)
        {
            // The results of this search are not put in the cache, so a later Load for one of
            // these groups still makes a remote call the first time.
            return userGroupService.SearchInfo(tmpparamcriteria);
        }

        public Task<IList<MUserGroupInfo>> SearchInfoAsync(MUserGroupSearchCriteria tmpparamcriteria)
        {
            return userGroupService.SearchInfoAsync(tmpparamcriteria);
        }

        /// <summary>
        /// Load operation - with caching support
        /// </summary>
        public MUserGroupInfo Load(MCode tmpparamuser)
        {
            // Only a non-null value is a hit. If the cache holds nothing, or Load returned null
            // before, the group is fetched again.
            MUserGroupInfo retour = cache.Get(this.Connection.CurrentDatabase, tmpparamuser);
            if (retour != null)
            {
                return retour;
            }

            // If the remote Load throws, nothing is stored and the exception propagates.
            retour = userGroupService.Load(tmpparamuser);
            cache.Put(this.Connection.CurrentDatabase, tmpparamuser, retour);
            return retour;
        }

        public async Task<MUserGroupInfo> LoadAsync(MCode tmpparamuser)
        {
            // This follows the same hit rule as Load: a null always falls through to the remote
            // call.
            MUserGroupInfo retour = cache.Get(this.Connection.CurrentDatabase, tmpparamuser);
            if (retour != null)
            {
                return retour;
            }

            // The database for Put is read after the await, so it follows any switch made while
            // loading.
            retour = await userGroupService.LoadAsync(tmpparamuser);
            cache.Put(this.Connection.CurrentDatabase, tmpparamuser, retour);
            return retour;
        }

        /// <summary>
        /// Update operation - with cache invalidation
        /// </summary>
        public void Update(MCode tmpthisinstance, MUserGroupUpdateData tmpparamdata)
        {
            // Invalidation comes only after the update succeeds. A thrown error leaves the old
            // entry cached.
            userGroupService.Update(tmpthisinstance, tmpparamdata);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        public async Task UpdateAsync(MCode tmpthisinstance, MUserGroupUpdateData tmpparamdata)
        {
            // The await ensures removal happens only after the remote update has completed without
            // fault.
            await userGroupService.UpdateAsync(tmpthisinstance, tmpparamdata);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        /// <summary>
        /// Desactivate operation - with cache invalidation
        /// </summary>
        public void Desactivate(MCode tmpthisinstance)
        {
            // Deactivation changes the group's loaded info, so the cached copy is dropped after
            // the call.
            userGroupService.Desactivate(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        public async Task DesactivateAsync(MCode tmpthisinstance)
        {
            await userGroupService.DesactivateAsync(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        /// <summary>
        /// Reactivate operation - with cache invalidation
        /// </summary>
        public void Reactivate(MCode tmpthisinstance)
        {
            // Reactivation likewise drops the entry, so the next Load reflects the new state.
            userGroupService.Reactivate(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        public async Task ReactivateAsync(MCode tmpthisinstance)
        {
            await userGroupService.ReactivateAsync(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        /// <summary>
        /// Delete operation - with cache invalidation
        /// </summary>
        public void Delete(MCode tmpthisinstance)
        {
            // Remove runs only if Delete returns. On failure, the entry stays cached.
            userGroupService.Delete(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        public async Task DeleteAsync(MCode tmpthisinstance)
        {
            await userGroupService.DeleteAsync(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }
    }
}
