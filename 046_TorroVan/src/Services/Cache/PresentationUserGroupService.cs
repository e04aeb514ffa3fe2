/*
 * Wraps a user-group service and caches Load results by group code. Changes to an existing group
 * forward first and then remove that group's entry. Creation, counts and the three searches always
 * reach the wrapped service.
 */
using System.Collections.Generic;
using System.Linq;
using TorroVan.DataCache;
using TorroVan.Messages;

namespace TorroVan.Services.Cache
{
	public class PresentationUserGroupService : IUserGroupService
	{
		private IUserGroupService userGroupService;
		private Cache<MCode, MUserGroupInfo> cache;
		private Cache<string, IList<MUserGroupShortInfo>> cacheFull;

		public PresentationUserGroupService(IUserGroupService userGroupService)
		{
			this.userGroupService = userGroupService;
			this.cache = new Cache<MCode, MUserGroupInfo>();
			this.cacheFull = new Cache<string, IList<MUserGroupShortInfo>>();
		}

		/// <summary>
		/// Create leaves the cache alone; the new code is stored only on its first Load.
		/// </summary>
		public MCode Create(MUserGroupCreateData paramdefinition)
		{
			return this.userGroupService.Create(paramdefinition);
		}
		public MInteger Count(MUserGroupSearchCriteria paramcriteria)
		{
			return this.userGroupService.Count(paramcriteria);
		}
		public IList<MCode> SearchCode(MUserGroupSearchCriteria paramcriteria)
		{
			return this.userGroupService.SearchCode(paramcriteria);
		}
		/// <summary>
		/// SearchShortInfo is forwarded on every call, and its results are not cached.
		/// </summary>
		public IList<MUserGroupShortInfo> SearchShortInfo(MUserGroupSearchCriteria paramcriteria)
		{
			return this.userGroupService.SearchShortInfo(paramcriteria);
		}
		public IList<MUserGroupInfo> SearchInfo(MUserGroupSearchCriteria paramcriteria)
		{
			return this.userGroupService.SearchInfo(paramcriteria);
		}		
		/// <summary>
		/// On a hit, the wrapped service is not called. On a miss, its result is stored under
		/// paramuser, so later Loads of the same group return that stored entry until one of the
		/// change methods removes it.
		/// </summary>
		public MUserGroupInfo Load(MCode paramuser)
		{
			MUserGroupInfo entry = this.cache.Get(paramuser);
			if(entry != null)
            {
				return entry;
            }
			entry = this.userGroupService.Load(paramuser);
			this.cache.Put(paramuser, entry);

			return entry;
		}
		/// <summary>
		/// Remove runs after Update returns, so if Update throws, the old entry is kept and later
		/// Loads still return it.
		/// </summary>
		public void Update(MCode thisinstance, MUserGroupUpdateData paramdata)
		{
			this.userGroupService.Update(thisinstance, paramdata);
			this.cache.Remove(thisinstance);
		}
		public void Desactivate(MCode thisinstance)
		{
			this.userGroupService.Desactivate(thisinstance);
			this.cache.Remove(thisinstance);
		}
		public void Reactivate(MCode thisinstance)
		{
			this.userGroupService.Reactivate(thisinstance);
			this.cache.Remove(thisinstance);
		}
		public void Delete(MCode thisinstance)
		{
			this.userGroupService.Delete(thisinstance);
			this.cache.Remove(thisinstance);
		}
	}
}
