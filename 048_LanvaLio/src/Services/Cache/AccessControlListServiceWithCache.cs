/*
 * Wraps an access control list service and caches ACL info and ACL instance info, keyed by the
 * connection's current database and the ACL code. Create, count and search go straight to the
 * wrapped service. Each load checks its cache first, calls the wrapped service on a miss, and
 * stores the result. Update, deactivate, reactivate and delete run the wrapped operation first and
 * then evict that code from both caches.
 */
using LanvaLio.Connection;
using LanvaLio.DataCache;
using LanvaLio.Messages;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanvaLio.Services.Cache
{
internal sealed class AccessControlListServiceWithCache : IAccessControlListService
{
    /// <summary>
    /// The connection comes from the wrapped service, so cache keys use that service's current
    /// database.
    /// </summary>
    public IConnection Connection { get { return accessControlListService.Connection; } }

    readonly IAccessControlListService accessControlListService;
    /// <summary>
    /// Two separate caches, fetched by name from DatabaseCacheFactory, hold the results of Load and
    /// LoadInstance under the same MCode keys.
    /// </summary>
    readonly DatabaseCache<MCode, MAccessControlListInfo> cache = DatabaseCacheFactory.GetCache<MCode, MAccessControlListInfo>("access_control_list_info");
    readonly DatabaseCache<MCode, MAccessControlListInstanceInfo> cacheInstance = DatabaseCacheFactory.GetCache<MCode, MAccessControlListInstanceInfo>("access_control_list_instance_info");

    public AccessControlListServiceWithCache(IAccessControlListService accessControlListService)
    {
        this.accessControlListService = accessControlListService;
    }

    /// <summary>
    /// Creation does not touch either cache; the first Load of the new code fills it.
    /// </summary>
    public MCode Create(MAccessControlListCreateData tmpparamaccesControlList)
    {
        return accessControlListService.Create(tmpparamaccesControlList);
    }

    public Task<MCode> CreateAsync(MAccessControlListCreateData tmpparamaccesControlList)
    {
        return accessControlListService.CreateAsync(tmpparamaccesControlList);
    }

    public MInteger Count(MAccessControlListSearchCriteria tmpparamcriteria)
    {
        return accessControlListService.Count(tmpparamcriteria);
    }

    public Task<MInteger> CountAsync(MAccessControlListSearchCriteria tmpparamcriteria)
    {
        return accessControlListService.CountAsync(tmpparamcriteria);
    }
    /// <summary>
    /// Search results are not cached, so a search does not save a later Load call for any of the
    /// returned codes.
    /// </summary>
    public IList<MAccessControlListInfo> Search(MAccessControlListSearchCriteria criteria)
    {
        return accessControlListService.Search(criteria);
    }

    public Task<IList<MAccessControlListInfo>> SearchAsync(MAccessControlListSearchCriteria criteria)
    {
        return accessControlListService.SearchAsync(criteria);
    }

    public MAccessControlListInfo Load(MCode tmpparamcode)
    {
        // The key includes the current database, so the same code in two databases maps to
        // separate entries. A null from Get counts as a miss.
        MAccessControlListInfo result = cache.Get(Connection.CurrentDatabase, tmpparamcode);
        if (result != null)
        {
            // The cached object is returned as is, unlike LoadInstance, which builds a new object
            // for the caller.
            return result;
        }
        result = accessControlListService.Load(tmpparamcode);
        // Whatever the wrapped service returns is stored, null included; a stored null still reads
        // as a miss on the next call.
        cache.Put(Connection.CurrentDatabase, tmpparamcode, result);
        return result;

    }

    public async Task<MAccessControlListInfo> LoadAsync(MCode tmpparamcode)
    {
        MAccessControlListInfo result = cache.Get(Connection.CurrentDatabase, tmpparamcode);
        if (result != null)
        {
            return result;
        }
        // Between the cache check and the Put there is an await, so two concurrent callers can
        // both miss and both load; the later Put sets the entry.
        result = await accessControlListService.LoadAsync(tmpparamcode);
        cache.Put(Connection.CurrentDatabase, tmpparamcode, result);
        return result;

    }

    public MAccessControlListInstanceInfo LoadInstance(MCode tmpparamcode)
    {
        MAccessControlListInstanceInfo result = cacheInstance.Get(Connection.CurrentDatabase, tmpparamcode);
        if (result != null)
        {
            // On a hit the caller gets a new MAccessControlListInstanceInfo constructed from the
            // cached entry, not the cached object itself.
            return new MAccessControlListInstanceInfo(result);
        }
        result = accessControlListService.LoadInstance(tmpparamcode);
        cacheInstance.Put(Connection.CurrentDatabase, tmpparamcode, result);
        // On a miss the loaded object is stored, and the caller also gets a new object constructed
        // from it rather than the stored one.
        return new MAccessControlListInstanceInfo(result);
    }

    public async Task<MAccessControlListInstanceInfo> LoadInstanceAsync(MCode tmpparamcode)
    {
        MAccessControlListInstanceInfo result = cacheInstance.Get(Connection.CurrentDatabase, tmpparamcode);
        if (result != null)
        {
            return new MAccessControlListInstanceInfo(result);
        }
        result = await accessControlListService.LoadInstanceAsync(tmpparamcode);
        cacheInstance.Put(Connection.CurrentDatabase, tmpparamcode, result);
        return new MAccessControlListInstanceInfo(result);
    }

    public void Update(MCode tmpthisinstance,MAccessControlListData tmpparamdata)
    {
        accessControlListService.Update(tmpthisinstance, tmpparamdata);
        // The cache entry is removed only after the update succeeds; if the update throws, the old
        // entry stays. Both the ACL info and the instance info entries are cleared.
        cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
        // The instance entry is evicted with the same code that keys the ACL info entry.
        cacheInstance.Remove(Connection.CurrentDatabase, tmpthisinstance);
    }

    public async Task UpdateAsync(MCode tmpthisinstance,MAccessControlListData tmpparamdata)
    {
        await accessControlListService.UpdateAsync(tmpthisinstance, tmpparamdata);
        // As in Update, eviction waits until the awaited update completes, so a failed update
        // leaves both entries in place.
        cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
        cacheInstance.Remove(Connection.CurrentDatabase, tmpthisinstance);
    }

    /// <summary>
    /// The same rule applies to deactivate, reactivate and delete: they evict the ACL info and
    /// instance info entries, and only after the call to the wrapped service returns.
    /// </summary>
    public void Desactivate(MCode tmpthisinstance)
    {
        accessControlListService.Desactivate(tmpthisinstance);
        cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
        cacheInstance.Remove(Connection.CurrentDatabase, tmpthisinstance);
    }

    public async Task DesactivateAsync(MCode tmpthisinstance)
    {
        await accessControlListService.DesactivateAsync(tmpthisinstance);
        cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
        cacheInstance.Remove(Connection.CurrentDatabase, tmpthisinstance);
    }

    public void Reactivate(MCode tmpthisinstance)
    {
        accessControlListService.Reactivate(tmpthisinstance);
        cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
        cacheInstance.Remove(Connection.CurrentDatabase, tmpthisinstance);
    }

    public async Task ReactivateAsync(MCode tmpthisinstance)
    {
        await accessControlListService.ReactivateAsync(tmpthisinstance);
        cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
        cacheInstance.Remove(Connection.CurrentDatabase, tmpthisinstance);
    }

    public void Delete(MCode tmpthisinstance)
    {
        // After deletion both entries are gone, so the next Load or LoadInstance of this code goes
        // to the wrapped service.
        accessControlListService.Delete(tmpthisinstance);
        cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
        cacheInstance.Remove(Connection.CurrentDatabase, tmpthisinstance);
    }

    public async Task DeleteAsync(MCode tmpthisinstance)
    {
        await accessControlListService.DeleteAsync(tmpthisinstance);
        cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
        cacheInstance.Remove(Connection.CurrentDatabase, tmpthisinstance);
    }

}
}
