/*
 * Exposes the active-task operations to the presentation layer by forwarding each call, arguments
 * unchanged, to the IActiveTaskService given at construction and returning its result. Unlike the
 * cached presentation services beside it, it holds no cache. Every search, count, load and task
 * action therefore reaches the wrapped service, and nothing is reused between calls.
 */
using System.Collections.Generic;
using System.Linq;
using TorroVan.Messages;

namespace TorroVan.Services.Cache
{
	public class PresentationActiveTaskService : IActiveTaskService
	{
		/// <summary>
		/// This is the class's only state. The constructor stores it without a null check, so a
		/// null service surfaces as a NullReferenceException at the first forwarded call rather
		/// than at construction.
		/// </summary>
		private IActiveTaskService taskService;

		public PresentationActiveTaskService(IActiveTaskService taskService)
		{
			this.taskService = taskService;
		}

		public void AcceptTask(MCode tmpthisinstance)
		{
			taskService.AcceptTask(tmpthisinstance);
		}

		public void CompleteTask(MCode tmpthisinstance)
		{
			taskService.CompleteTask(tmpthisinstance);
		}

		public void CompleteTaskWithData(MCode tmpthisinstance, MWFTask data_)
		{
			taskService.CompleteTaskWithData(tmpthisinstance, data_);
		}

		public IList<MActiveTaskSummaryInfo> ComputeActiveTasksSummary(MActiveTaskSearchCriteria criteria_)
		{
			return taskService.ComputeActiveTasksSummary(criteria_);
		}

		public MInteger Count(MActiveTaskSearchCriteria criteria_)
		{
			return taskService.Count(criteria_);
		}

		public MActiveTaskInfo Load(MCode activeTask_)
		{
			return taskService.Load(activeTask_);
		}

		public void ReassignTask(MCode tmpthisinstance, MCode newUser_)
		{
			taskService.ReassignTask(tmpthisinstance, newUser_);
		}

		public IList<MActiveTaskInfo> Search(MActiveTaskSearchCriteria criteria_)
		{
			return taskService.Search(criteria_);
		}

		public IList<MActiveTaskFullInfo> SearchFullInfo(MActiveTaskSearchCriteria criteria_)
		{
			return taskService.SearchFullInfo(criteria_);
		}

		public IList<MCode> SearchDistinctGraphNames(MActiveTaskSearchCriteria data_)
		{
			return taskService.SearchDistinctGraphNames(data_);
		}

		public IList<MWFGraphNodePair> SearchDistinctNodeNames(MActiveTaskSearchCriteria data_)
		{
			return taskService.SearchDistinctNodeNames(data_);
		}

		public void UnassignTask(MCode tmpthisinstance)
		{
			taskService.UnassignTask(tmpthisinstance);
		}

		public void UpdateTaskData(MCode instance, MWFTask data)
		{
			taskService.UpdateTaskData(instance, data);
		}

		/// <summary>
		/// The lock state flag goes to the wrapped service together with the create data, and
		/// nothing is checked here first.
		/// </summary>
		public void CreateSubtask(MCode instance, MTaskCreateData data, MBool state)
		{
			taskService.CreateSubtask(instance, data, state);
		}

		public void UpdateSubtaskLockState(MCode instance, MCode data, MBool state)
		{
			taskService.UpdateSubtaskLockState(instance, data, state);
		}
	}
}
