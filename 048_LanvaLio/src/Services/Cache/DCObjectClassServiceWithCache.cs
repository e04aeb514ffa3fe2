using System;
using System.Collections.Generic;
using LanvaLio.Connection;
using LanvaLio.DataCache;
using LanvaLio.Messages;
using TorroVan.Types;
using System.Threading.Tasks;

namespace LanvaLio.Services.Cache
{
	internal sealed class DCObjectClassServiceWithCache : IDCObjectClassService
	{
		private readonly IDCObjectClassService dcObjectClassService;
        /// <summary>
        /// Named cache for object class info; keys combine the connection's current database with
        /// the class code.
        /// </summary>
        private readonly DatabaseCache<MCode, MDCObjectClassInfo> cache = DatabaseCacheFactory.GetCache<MCode, MDCObjectClassInfo>("object_class_info");

		/// <summary>
		/// Takes the service to wrap; all work, including the connection, comes from it.
		/// </summary>
		public DCObjectClassServiceWithCache(IDCObjectClassService dcObjectClassService) {
            this.dcObjectClassService = dcObjectClassService;
        }


	  /// <summary>
	  /// The connection associated to this Service.
	  /// </summary>
	  public IConnection Connection {
	    get {
	      // Comes from the wrapped service, so the database used in cache keys is whatever that
	      // connection currently points at.
	      return dcObjectClassService.Connection;
	    }
	  }
      public MCode Create(MDCObjectClassCreateData tmpparamdata)
      {
          // Forwarded untouched; the cache is not filled with the new code.
          return dcObjectClassService.Create(tmpparamdata);
      }

      public Task<MCode> CreateAsync(MDCObjectClassCreateData tmpparamdata)
      {
          // Task returned as is; nothing here depends on its outcome.
          return dcObjectClassService.CreateAsync(tmpparamdata);
      }

      public IList<MDCObjectClassInfo> Search(MDCObjectClassSearchCriteria tmpparamcriteria)
      {
          return dcObjectClassService.Search(tmpparamcriteria);
      }

      public Task<IList<MDCObjectClassInfo>> SearchAsync(MDCObjectClassSearchCriteria tmpparamcriteria)
      {
          return dcObjectClassService.SearchAsync(tmpparamcriteria);
      }

      public MInteger Count(MDCObjectClassSearchCriteria tmpparamcriteria)
      {
          return dcObjectClassService.Count(tmpparamcriteria);
      }

      public Task<MInteger> CountAsync(MDCObjectClassSearchCriteria tmpparamcriteria)
      {
          return dcObjectClassService.CountAsync(tmpparamcriteria);
      }

      public MDCObjectClassInfo Load(MCode tmpparaminstance) {
          // Checked before any call to the wrapped service; a non-null hit returns at once with no
          // round trip.
          var result = cache.Get(Connection.CurrentDatabase, tmpparaminstance);
          if (result != null)
          {
              return result;
          }
          result = dcObjectClassService.Load(tmpparaminstance);
          // Filled only on a miss, and only after the wrapped Load returns without throwing.
          cache.Put(Connection.CurrentDatabase, tmpparaminstance, result);
          return result;
      }

      public async Task<MDCObjectClassInfo> LoadAsync(MCode tmpparaminstance)
      {
          var result = cache.Get(Connection.CurrentDatabase, tmpparaminstance);
          if (result != null)
          {
              return result;
          }
          // Awaited before the store, so the cache receives the loaded info rather than a task.
          result = await dcObjectClassService.LoadAsync(tmpparaminstance);
          cache.Put(Connection.CurrentDatabase, tmpparaminstance, result);
          return result;
      }

      public void Update(MCode tmpthisinstance, MDCObjectClassUpdateData tmpparamdata)
      {
          dcObjectClassService.Update(tmpthisinstance, tmpparamdata);
          // Removal follows the update, so a Load made after this returns fetches the updated
          // class instead of the old cached one.
          cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
      }

      public async Task UpdateAsync(MCode tmpthisinstance, MDCObjectClassUpdateData tmpparamdata)
      {
          await dcObjectClassService.UpdateAsync(tmpthisinstance, tmpparamdata);
          // If the awaited update faults, the exception leaves before Remove and the cache is left
          // unchanged.
          cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
      }

      public void Desactivate(MCode tmpthisinstance)
      {
          dcObjectClassService.Desactivate(tmpthisinstance);
          cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
      }

      public async Task DesactivateAsync(MCode tmpthisinstance)
      {
          await dcObjectClassService.DesactivateAsync(tmpthisinstance);
          cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
      }

      public void Reactivate(MCode tmpthisinstance)
      {
          dcObjectClassService.Reactivate(tmpthisinstance);
          cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
      }

      public async Task ReactivateAsync(MCode tmpthisinstance)
      {
          await dcObjectClassService.ReactivateAsync(tmpthisinstance);
          cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
      }
      public void Delete(MCode tmpthisinstance)
      {
          dcObjectClassService.Delete(tmpthisinstance);
          // Clearing after the delete keeps a later Load from returning the deleted class from the
          // cache.
          cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
      }

      public async Task DeleteAsync(MCode tmpthisinstance)
      {
          await dcObjectClassService.DeleteAsync(tmpthisinstance);
          cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
      }
	}
}
