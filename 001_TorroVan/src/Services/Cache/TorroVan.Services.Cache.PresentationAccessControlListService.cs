using System.Collections.Generic;
using System.Linq;
using TorroVan.Messages;
using TorroVan.DataCache;

namespace TorroVan.Services.Cache
{
	/// <summary>
	/// Caching decorator for access control lists. It keeps single lists by code, instances by
	/// code, and the full unfiltered list under the empty-string key.
	/// </summary>
	public class PresentationAccessControlListService : IAccessControlListService
	{
		private IAccessControlListService accessControlListService;

		private Cache<MCode, MAccessControlListInfo> cache;
		private Cache<MCode, MAccessControlListInstanceInfo> cacheInstance;
		/// <summary>
		/// The only key this class ever uses here is string.Empty, which stands for "no criteria".
		/// </summary>
		private Cache<string, IList<MAccessControlListInfo>> cacheFull;

		public PresentationAccessControlListService(IAccessControlListService accessControlListService)
		{
			this.accessControlListService = accessControlListService;
			this.cache = new Cache<MCode, MAccessControlListInfo>();
			this.cacheInstance = new Cache<MCode, MAccessControlListInstanceInfo>();
			this.cacheFull = new Cache<string, IList<MAccessControlListInfo>>();
		}

		/// <summary>
		/// Loads every list once through an empty-criteria search, seeds the per-code cache from
		/// it, and then serves the full list from memory until a write clears it.
		/// </summary>
		private IList<MAccessControlListInfo> FillCacheIfRequired()
		{
			// If all access control list are cached then return cacheFull
			if(cacheFull.Contains(string.Empty))
			{
				return cacheFull.Get(string.Empty);
			}

			MAccessControlListSearchCriteria criteria = new MAccessControlListSearchCriteria();
			IList<MAccessControlListInfo> resultlist = accessControlListService.Search(criteria);

			// else cache all MAccessControlListInfo into cache
			foreach (MAccessControlListInfo info in resultlist)
			{
				// Seeding here lets Load find most codes without a further call to the backend.
				cache.Put(info.Code, info);
			}

			// This entry is stored last, so it only marks a load whose results have already been
			// seeded.
			cacheFull.Put(string.Empty, resultlist);

			return resultlist;
		}

		public MCode Create(MAccessControlListCreateData tmpparamaccesControlList)
		{
			// A newly created list is missing from the cached full list, so the full list must be
			// reloaded. The per-code cache holds no entry for the new code.
			this.cacheFull.Remove(string.Empty);
			return accessControlListService.Create(tmpparamaccesControlList);
		}

		public MInteger Count(MAccessControlListSearchCriteria tmpparamcriteria)
		{
			return accessControlListService.Count(tmpparamcriteria);
		}

		public IList<MAccessControlListInfo> Search(MAccessControlListSearchCriteria criteria)
		{
			// Takes the cached path only when every filter and the paging are empty; any single
			// filter or a paging sends the search to the backend.
			if(criteria.CodeContaining == null
			&& criteria.LabelContaining == null
			&& criteria.DescriptionContaining == null
			&& criteria.Id == null
			&& criteria.Ids.Count == 0
			&& criteria.State == null
			&& criteria.States.Count == 0
			&& criteria.Paging == null)
			{
				// optimize calls from GUI smart select: we cache all possible results
				// ie. return a full list if no criteria was specified.
				return FillCacheIfRequired();
			}
			else
			{
				return accessControlListService.Search(criteria);
			}
		}

		public MAccessControlListInfo Load(MCode tmpparamcode)
		{
			// Fills the full cache first, so the first Load of a session costs one full search
			// instead of one call per code.
			FillCacheIfRequired();

			MAccessControlListInfo acl = cache.Get(tmpparamcode);
			if (acl != null)
				return acl;

			acl = accessControlListService.Load(tmpparamcode);
			cache.Put(tmpparamcode, acl);
			return acl;
		}

		public MAccessControlListInstanceInfo LoadInstance(MCode tmpparamcode)
		{
			MAccessControlListInstanceInfo acl = cacheInstance.Get(tmpparamcode);
			// Returns a copy so a caller that edits the result cannot change the cached instance.
			if (acl != null)
				return new MAccessControlListInstanceInfo(acl);

			acl = accessControlListService.LoadInstance(tmpparamcode);
			cacheInstance.Put(tmpparamcode, acl);
			return new MAccessControlListInstanceInfo(acl);
		}

		public void Update(MCode tmpthisinstance, MAccessControlListData tmpparamdata)
		{
			// Each write removes the item, its instance and the full list before calling the
			// backend, so the next read fetches fresh data.
			this.cache.Remove(tmpthisinstance);
			this.cacheInstance.Remove(tmpthisinstance);
			this.cacheFull.Remove(string.Empty);
			accessControlListService.Update(tmpthisinstance, tmpparamdata);
		}

		public void Desactivate(MCode tmpthisinstance)
		{
			this.cache.Remove(tmpthisinstance);
			this.cacheInstance.Remove(tmpthisinstance);
			this.cacheFull.Remove(string.Empty);
			accessControlListService.Desactivate(tmpthisinstance);
		}

		public void Reactivate(MCode tmpthisinstance)
		{
			this.cache.Remove(tmpthisinstance);
			this.cacheInstance.Remove(tmpthisinstance);
			this.cacheFull.Remove(string.Empty);
			accessControlListService.Reactivate(tmpthisinstance);
		}

		public void Delete(MCode tmpthisinstance)
		{
			this.cache.Remove(tmpthisinstance);
			this.cacheInstance.Remove(tmpthisinstance);
			this.cacheFull.Remove(string.Empty);
			accessControlListService.Delete(tmpthisinstance);
		}
	}
}
