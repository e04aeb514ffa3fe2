/*
 * Caches task-type Load results per code in front of another task-type service. Each change to an
 * existing type forwards first and then drops that code's entry, so the next Load matches the
 * wrapped service. Create, Count and both searches pass through without touching the cache.
 */
using System.Collections.Generic;
using TorroVan.DataCache;
using TorroVan.Messages;

namespace TorroVan.Services.Cache
{
	public class PresentationTaskTypeService : ITaskTypeService
	{
		private ITaskTypeService taskTypeService;
		private Cache<MCode, MTaskTypeInfo> cache;

		public PresentationTaskTypeService(ITaskTypeService taskTypeService)
		{
			this.taskTypeService = taskTypeService;
			this.cache = new Cache<MCode, MTaskTypeInfo>();
		}

		/// <summary>
		/// Create and the search calls do not fill the cache, so their results always come from the
		/// wrapped service.
		/// </summary>
		public MCode Create(MTaskTypeCreateData paramdefinition)
		{
			return this.taskTypeService.Create(paramdefinition);
		}
		public MInteger Count(MTaskTypeSearchCriteria paramcriteria)
		{
			return this.taskTypeService.Count(paramcriteria);
		}
		public IList<MTaskTypeInfo> SearchInfo(MTaskTypeSearchCriteria paramcriteria)
		{
			return this.taskTypeService.SearchInfo(paramcriteria);
		}
		public IList<MCode> SearchCode(MTaskTypeSearchCriteria paramcriteria)
		{
			return this.taskTypeService.SearchCode(paramcriteria);
		}
		/// <summary>
		/// Worked case: Load(A) misses and stores the info. A second Load(A) returns it without a
		/// wrapped call. After Update(A, ...) the entry is gone, so a third Load(A) calls the
		/// wrapped service again.
		/// </summary>
		public MTaskTypeInfo Load(MCode paraminstance)
		{
			MTaskTypeInfo entry = this.cache.Get(paraminstance);
			if (entry != null) return entry;

			entry = this.taskTypeService.Load(paraminstance);
			this.cache.Put(paraminstance, entry);

			return entry;
		}
		public void Update(MCode thisinstance, MTaskTypeData paramdata)
		{
			this.taskTypeService.Update(thisinstance, paramdata);
			this.cache.Remove(thisinstance);
		}
		public void Desactivate(MCode thisinstance)
		{
			this.taskTypeService.Desactivate(thisinstance);
			this.cache.Remove(thisinstance);
		}
		public void Reactivate(MCode thisinstance)
		{
			this.taskTypeService.Reactivate(thisinstance);
			this.cache.Remove(thisinstance);
		}
		/// <summary>
		/// The entry is removed afterwards, as in the other changes.
		/// </summary>
		public void Delete(MCode thisinstance)
		{
			this.taskTypeService.Delete(thisinstance);
			this.cache.Remove(thisinstance);
		}
	}
}
