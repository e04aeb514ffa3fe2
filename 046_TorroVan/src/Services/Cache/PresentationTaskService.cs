/*
 * Wraps a task service and caches Load results per task code. Calls that change one task forward
 * to the wrapped service first and, in most cases, then remove that task's entry, so the next Load
 * reads from the wrapped service again. Searches, counts, summaries and basket lookups are
 * forwarded untouched and never read or fill the cache.
 */
using System.Collections.Generic;
using TorroVan.DataCache;
using TorroVan.Messages;

namespace TorroVan.Services.Cache
{
	public class PresentationTaskService : ITaskService
	{
		private ITaskService taskService;
		private Cache<MCode, MTaskInfo> cache;

		public PresentationTaskService(ITaskService taskService)
		{
			this.taskService = taskService;
			this.cache = new Cache<MCode, MTaskInfo>();
		}

		/// <summary>
		/// Create leaves the cache unchanged; the returned code is cached only when Load is first
		/// called for it.
		/// </summary>
		public MCode Create(MTaskCreateData paramdefinition)
		{
			return this.taskService.Create(paramdefinition);
		}
		public MInteger Count(MTaskSearchCriteria paramcriteria)
		{
			return this.taskService.Count(paramcriteria);
		}
		public IList<MTaskInfo> Search(MTaskSearchCriteria paramcriteria)
		{
			return this.taskService.Search(paramcriteria);
		}
		public IList<MTaskFullInfo> SearchFullInfo(MTaskSearchCriteria paramcriteria)
		{
			return this.taskService.SearchFullInfo(paramcriteria);
		}
		/// <summary>
		/// A hit returns the stored MTaskInfo; a miss fetches it and stores it under paraminstance.
		/// Results from Search and SearchFullInfo are not put in this cache, so a task first seen
		/// through a search still costs one wrapped Load.
		/// </summary>
		public MTaskInfo Load(MCode paraminstance)
		{
			MTaskInfo entry = this.cache.Get(paraminstance);
			if (entry != null) return entry;

			entry = this.taskService.Load(paraminstance);
			this.cache.Put(paraminstance, entry);

			return entry;
		}
		/// <summary>
		/// This call removes no cache entry, so Load keeps returning whatever was stored before it
		/// ran.
		/// </summary>
		public void ActivateInopportuneTasks()
		{
			this.taskService.ActivateInopportuneTasks();
		}
		/// <summary>
		/// The removal runs only after the wrapped call returns; if MarkNotify throws, the cached
		/// entry is left in place.
		/// </summary>
		public void MarkNotify(MCode thisinstance, MTaskNotificationData notificationData)
		{
			this.taskService.MarkNotify(thisinstance, notificationData);
            this.cache.Remove(thisinstance);
		}
		public void Accept(MCode thisinstance, MTaskData paramdata)
		{
			this.taskService.Accept(thisinstance, paramdata);
            this.cache.Remove(thisinstance);
		}
		public void Progress(MCode thisinstance, MTaskData paramdata)
		{
			this.taskService.Progress(thisinstance, paramdata);
            this.cache.Remove(thisinstance);
		}
		public void Reassign(MCode thisinstance, MTaskReassignData reassignData)
		{
			this.taskService.Reassign(thisinstance, reassignData);
            this.cache.Remove(thisinstance);
		}
		public void Reject(MCode thisinstance, MTaskMoveData paramdata)
		{
			this.taskService.Reject(thisinstance, paramdata);
            this.cache.Remove(thisinstance);
		}
		public void Finish(MCode thisinstance, MTaskMoveData paramdata)
		{
			this.taskService.Finish(thisinstance, paramdata);
            this.cache.Remove(thisinstance);
		}
		public void Archive(MCode thisinstance, MTaskData paramdata)
		{
			this.taskService.Archive(thisinstance, paramdata);
            this.cache.Remove(thisinstance);
		}
		public void Cancel(MCode thisinstance, MTaskData paramdata)
		{
			this.taskService.Cancel(thisinstance, paramdata);
            this.cache.Remove(thisinstance);
		}
        /// <summary>
        /// Removing the entry after Delete means a later Load goes to the wrapped service instead
        /// of returning the deleted task from the cache.
        /// </summary>
        public void Delete(MCode thisinstance)
        {
            this.taskService.Delete(thisinstance);
            this.cache.Remove(thisinstance);
        }
		public IList<MCode> SearchTypesOfTaskToDoForCurrentUser(MSearchPaging paging)
		{
			return this.taskService.SearchTypesOfTaskToDoForCurrentUser(paging);
		}
		public IList<MCode> SearchTypesOfTaskToMonitorForCurrentUser(MSearchPaging paging)
		{
			return this.taskService.SearchTypesOfTaskToMonitorForCurrentUser(paging);
		}
		public MLong CountTasksOfTypeWithOpportunityDate(MCode taskTypeCode)
		{
			return this.taskService.CountTasksOfTypeWithOpportunityDate(taskTypeCode);
		}
		/// <summary>
		/// Split and Diffuse do not drop the cached entry for this task.
		/// </summary>
		public void Unassign(MCode thisinstance, MTaskData paramdata)
		{
			this.taskService.Unassign(thisinstance, paramdata);
            this.cache.Remove(thisinstance);
		}
		/// <summary>
		/// The codes that come back are not cached; each one gets an entry only on its first Load.
		/// </summary>
		public IList<MCode> Split(MCode thisinstance, MTaskSplitData paramsplitData)
		{
			return this.taskService.Split(thisinstance, paramsplitData);
		}
		public void Transfer(MCode thisinstance, MTaskMoveData paramdata)
		{
			this.taskService.Transfer(thisinstance, paramdata);
            this.cache.Remove(thisinstance);
		}
		/// <summary>
		/// Basket lookups are forwarded on every call, and their results are not stored.
		/// </summary>
		public MCode GetTransferBasketForReject(MCode taskCode)
		{
			return this.taskService.GetTransferBasketForReject(taskCode);
		}
		public MCode GetTransferBasketForFinish(MCode taskCode)
		{
			return this.taskService.GetTransferBasketForFinish(taskCode);
		}
		public IList<MCode> Diffuse(MCode thisinstance, MTaskDiffusionData diffusionData)
		{
			return this.taskService.Diffuse(thisinstance, diffusionData);
		}
		public IList<MTaskSummaryInfo> ComputeTasksSummary(MTaskSummaryCriteria criteria)
		{
			return this.taskService.ComputeTasksSummary(criteria);
		}
	}
}
