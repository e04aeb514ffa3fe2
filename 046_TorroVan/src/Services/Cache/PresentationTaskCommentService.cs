/*
 * Decorates a task-comment service with a Load cache keyed by MCode, while Create, Count and
 * Search pass straight through. Every member is an explicit ITaskCommentService implementation, so
 * callers can reach these methods only through a reference of that interface type.
 */
using System.Collections.Generic;
using TorroVan.DataCache;
using TorroVan.Messages;

namespace TorroVan.Services.Cache
{
	public class PresentationTaskCommentService : ITaskCommentService
	{
		private ITaskCommentService taskCommentService;
		private Cache<MCode, MTaskCommentInfo> cache;

		public PresentationTaskCommentService(ITaskCommentService taskCommentService)
		{
			this.taskCommentService = taskCommentService;
			this.cache = new Cache<MCode, MTaskCommentInfo>();
		}

		/// <summary>
		/// Create leaves the cache alone; the returned code gets an entry only on its first Load.
		/// </summary>
		MCode ITaskCommentService.Create(MTaskCommentData comment)
		{
			return this.taskCommentService.Create(comment);
		}
		MInteger ITaskCommentService.Count(MTaskCommentSearchCriteria criteria)
		{
			return this.taskCommentService.Count(criteria);
		}
		IList<MTaskCommentInfo> ITaskCommentService.Search(MTaskCommentSearchCriteria criteria)
		{
			return this.taskCommentService.Search(criteria);
		}
		/// <summary>
		/// A hit skips the wrapped call entirely. On a miss, the loaded comment is stored under
		/// code before it is returned.
		/// </summary>
		MTaskCommentInfo ITaskCommentService.Load(MCode code)
		{
			MTaskCommentInfo entry = this.cache.Get(code);
			if (entry != null) return entry;

			entry = this.taskCommentService.Load(code);
			this.cache.Put(code, entry);

			return entry;
		}
		/// <summary>
		/// Only Load reads the cache; Update and Delete pass through and clear any cached entry for
		/// that code.
		/// </summary>
		void ITaskCommentService.Update(MCode thisinstance, MTaskCommentData data)
		{
			this.taskCommentService.Update(thisinstance, data);
			this.cache.Remove(thisinstance);
		}
		void ITaskCommentService.Delete(MCode thisinstance)
		{
			this.taskCommentService.Delete(thisinstance);
			this.cache.Remove(thisinstance);
		}
	}
}
