/*
 * Wraps another authority list service so that single-list loads are served from a cache and
 * changes clear the stale entry. Every call is forwarded to the wrapped service. Load and
 * LoadAsync first look in the cache under the connection's current database and the list code, and
 * store the wrapped result on a miss. Each method that changes a list forwards the call first and
 * then removes that list's entry, so the next Load fetches fresh data. Create, Count and Search
 * pass through without reading or filling the cache.
 */
using System;
using System.Collections.Generic;
using LanvaLio.Connection;
using LanvaLio.DataCache;
using LanvaLio.Messages;
using TorroVan.Types;
using System.Threading.Tasks;

namespace LanvaLio.Services.Cache
{
	/// <summary>
	/// Implements the same interface as the wrapped service, so callers can use it in place of that
	/// service without other changes.
	/// </summary>
	internal sealed class AuthorityListServiceWithCache : IAuthorityListService
	{
		/// <summary>
		/// The wrapped service that does the real work; its Connection also supplies the database
		/// part of every cache key.
		/// </summary>
		private readonly IAuthorityListService authorityListService;
        /// <summary>
        /// Cache obtained by name from the factory; entries are looked up by database together with
        /// list code.
        /// </summary>
        private readonly DatabaseCache<MCode, MAuthorityListInfo> cache = DatabaseCacheFactory.GetCache<MCode, MAuthorityListInfo>("authority_list_info");

		public AuthorityListServiceWithCache(IAuthorityListService authorityListService) {
            this.authorityListService = authorityListService;
        }


	  /// <summary>
	  /// The connection associated to this Service.
	  /// </summary>
	  public IConnection Connection {
	    get {
	      // Read again on every cache access, so if the wrapped connection's current database
	      // changes, later lookups use a different set of entries.
	      return authorityListService.Connection;
	    }
	  }
      public MCode Create(MAuthorityListCreateData tmpparamauthorityList)
      {
          return authorityListService.Create(tmpparamauthorityList);
      }

      /// <summary>
      /// The wrapped task is returned directly without await, since nothing has to run after it
      /// completes.
      /// </summary>
      public Task<MCode> CreateAsync(MAuthorityListCreateData tmpparamauthorityList)
      {
          return authorityListService.CreateAsync(tmpparamauthorityList);
      }

      public MInteger Count(MAuthorityListSearchCriteria tmpparamcriteria)
      {
          return authorityListService.Count(tmpparamcriteria);
      }

      public Task<MInteger> CountAsync(MAuthorityListSearchCriteria tmpparamcriteria)
      {
          return authorityListService.CountAsync(tmpparamcriteria);
      }

      public IList<MAuthorityListInfo> Search(MAuthorityListSearchCriteria tmpparamcriteria)
      {
          return authorityListService.Search(tmpparamcriteria);
      }

      public Task<IList<MAuthorityListInfo>> SearchAsync(MAuthorityListSearchCriteria tmpparamcriteria)
      {
          return authorityListService.SearchAsync(tmpparamcriteria);
      }

      public MAuthorityListInfo Load(MCode tmpparamcode) {
          // The same code loaded under two different databases gives two separate cache entries.
          var result = cache.Get(Connection.CurrentDatabase, tmpparamcode);
          // A null from the cache counts as a miss, so the wrapped Load runs.
          if (result != null)
          {
              return result;
          }
          result = authorityListService.Load(tmpparamcode);
          // Reached only if the wrapped Load returned without throwing; on an exception nothing is
          // stored and the exception reaches the caller.
          cache.Put(Connection.CurrentDatabase, tmpparamcode, result);
          return result;
      }

      public async Task<MAuthorityListInfo> LoadAsync(MCode tmpparamcode)
      {
          var result = cache.Get(Connection.CurrentDatabase, tmpparamcode);
          if (result != null)
          {
              return result;
          }
          // Awaited so that the value exists before it is stored; the cache lookup before it is
          // synchronous.
          result = await authorityListService.LoadAsync(tmpparamcode);
          cache.Put(Connection.CurrentDatabase, tmpparamcode, result);
          return result;
      }

      public void Desactivate(MCode tmpthisinstance)
      {
          authorityListService.Desactivate(tmpthisinstance);
          // Runs only after the wrapped call returns; if that call throws, Remove is skipped and
          // any cached entry stays as it was.
          cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
      }

      public async Task DesactivateAsync(MCode tmpthisinstance)
      {
          // Awaiting before Remove keeps the order, so the entry is dropped only once the change
          // has completed.
          await authorityListService.DesactivateAsync(tmpthisinstance);
          cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
      }

      public void Reactivate(MCode tmpthisinstance)
      {
          authorityListService.Reactivate(tmpthisinstance);
          cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
      }

      public async Task ReactivateAsync(MCode tmpthisinstance)
      {
          await authorityListService.ReactivateAsync(tmpthisinstance);
          cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
      }

      public void Delete(MCode tmpthisinstance)
      {
          authorityListService.Delete(tmpthisinstance);
          cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
      }

      public async Task DeleteAsync(MCode tmpthisinstance)
      {
          await authorityListService.DeleteAsync(tmpthisinstance);
          cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
      }

      public void Update(MCode tmpthisinstance, MAuthorityListData data)
      {
          authorityListService.Update(tmpthisinstance, data);
          cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
      }

      public async Task UpdateAsync(MCode tmpthisinstance, MAuthorityListData data)
      {
          await authorityListService.UpdateAsync(tmpthisinstance, data);
          cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
      }

      public void PartialUpdate(MCode tmpthisinstance, MAuthorityListPartialUpdateData partialData)
      {
          authorityListService.PartialUpdate(tmpthisinstance, partialData);
          cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
      }

      public async Task PartialUpdateAsync(MCode tmpthisinstance, MAuthorityListPartialUpdateData partialData)
      {
          await authorityListService.PartialUpdateAsync(tmpthisinstance, partialData);
          cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
      }

      public MCode AddEntry(MCode tmpthisinstance, MAuthorityListEntryInfo entry)
      {
          var result = authorityListService.AddEntry(tmpthisinstance, entry);
          // Removes the entry of the list the entry was added to, keyed by the list code and not
          // by the returned code.
          cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
          return result;
      }

      public async Task<MCode> AddEntryAsync(MCode tmpthisinstance, MAuthorityListEntryInfo entry)
      {
          var result = await authorityListService.AddEntryAsync(tmpthisinstance, entry);
          cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
          return result;
      }

      public void UpdateEntry(MCode tmpthisinstance, MCode alentry, MAuthorityListEntryInfo entry)
      {
          // alentry is only forwarded; the cache is cleared under the list code tmpthisinstance.
          authorityListService.UpdateEntry(tmpthisinstance, alentry, entry);
          cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
      }

      public async Task UpdateEntryAsync(MCode tmpthisinstance, MCode alentry, MAuthorityListEntryInfo entry)
      {
          await authorityListService.UpdateEntryAsync(tmpthisinstance, alentry, entry);
          cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
      }

      public void DeleteEntry(MCode tmpthisinstance, MCode entry)
      {
          // As with the other entry methods, the removed key is the list code, not the deleted
          // entry's code.
          authorityListService.DeleteEntry(tmpthisinstance, entry);
          cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
      }

      public async Task DeleteEntryAsync(MCode tmpthisinstance, MCode entry)
      {
          await authorityListService.DeleteEntryAsync(tmpthisinstance, entry);
          cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
      }
	}
}
