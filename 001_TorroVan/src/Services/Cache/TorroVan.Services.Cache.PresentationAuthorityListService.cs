/*
 * Serves authority lists to the presentation layer, caching single lists by code while passing
 * searches, counts and creation straight through. On a miss, Load fills the cache. Each write on a
 * list, including writes to its entries, first removes that code's entry and then forwards, so the
 * next Load refetches. Create leaves the cache alone because a new code has no entry yet.
 */
using System.Collections.Generic;
using System.Linq;
using TorroVan.Messages;
using TorroVan.DataCache;

namespace TorroVan.Services.Cache
{
	public class PresentationAuthorityListService : IAuthorityListService
	{
		private IAuthorityListService authorityListService;

		/// <summary>
		/// Keyed by list code, it holds only what Load has fetched and never any search results.
		/// </summary>
		private Cache<MCode, MAuthorityListInfo> cache;

		public PresentationAuthorityListService(IAuthorityListService authorityListService)
		{
			this.authorityListService = authorityListService;
			this.cache = new Cache<MCode, MAuthorityListInfo>();
		}

		public MCode Create(MAuthorityListCreateData tmpparamauthorityList)
		{
			return authorityListService.Create(tmpparamauthorityList);
		}

		public MInteger Count(MAuthorityListSearchCriteria tmpparamcriteria)
		{
			return authorityListService.Count(tmpparamcriteria);
		}

		public IList<MAuthorityListInfo> Search(MAuthorityListSearchCriteria tmpparamcriteria)
		{
			return authorityListService.Search(tmpparamcriteria);
		}

		public MAuthorityListInfo Load(MCode tmpparamcode)
		{
			// A miss is signalled by null, so a null from the backend never counts as a hit and
			// that code is reloaded on every call.
			MAuthorityListInfo authorityList = cache.Get(tmpparamcode);
			if(authorityList != null)
				return authorityList;

			authorityList = authorityListService.Load(tmpparamcode);
			cache.Put(tmpparamcode, authorityList);
			return authorityList;
		}

		public void Desactivate(MCode tmpthisinstance)
		{
			// The entry is removed before forwarding, so even when the backend call throws, the
			// stale list is not served again.
			this.cache.Remove(tmpthisinstance);
			authorityListService.Desactivate(tmpthisinstance);
		}

		public void Reactivate(MCode tmpthisinstance)
		{
			this.cache.Remove(tmpthisinstance);
			authorityListService.Reactivate(tmpthisinstance);
		}

		public void Delete(MCode tmpthisinstance)
		{
			this.cache.Remove(tmpthisinstance);
			authorityListService.Delete(tmpthisinstance);
		}

		/// <summary>
		/// Update, PartialUpdate and the entry methods remove the cached entry before forwarding, so
		/// the next Load fetches the changed list from the backend.
		/// </summary>
		public void Update(MCode tmpthisinstance, MAuthorityListData data)
		{
			this.cache.Remove(tmpthisinstance);
			authorityListService.Update(tmpthisinstance, data);
		}

		public void PartialUpdate(MCode tmpthisinstance, MAuthorityListPartialUpdateData partialData)
		{
			this.cache.Remove(tmpthisinstance);
			authorityListService.PartialUpdate(tmpthisinstance, partialData);
		}

		public MCode AddEntry(MCode tmpthisinstance, MAuthorityListEntryData entry)
		{
			// The key is the list code, not the entry code, so adding an entry drops the whole
			// cached list.
			this.cache.Remove(tmpthisinstance);
			return authorityListService.AddEntry(tmpthisinstance, entry);
		}

		public void UpdateEntry(MCode tmpthisinstance, MCode alentry, MAuthorityListEntryData entry)
		{
			this.cache.Remove(tmpthisinstance);
			authorityListService.UpdateEntry(tmpthisinstance, alentry, entry);
		}

		public void DeleteEntry(MCode tmpthisinstance, MCode entry)
		{
			this.cache.Remove(tmpthisinstance);
			authorityListService.DeleteEntry(tmpthisinstance, entry);
		}
	}
}
