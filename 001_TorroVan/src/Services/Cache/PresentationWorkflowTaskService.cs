/*
 * Forwards each workflow task call to the service given at construction and returns its result
 * unchanged, keeping no cache or other state of its own. Writes such as UpdateTaskData and reads
 * such as LoadTask reach the inner service on every call.
 */
using System.Collections.Generic;
using TorroVan.Services.API;
using TorroVan.Messages;
using TorroVan.BusinessLogic;
using TorroVan.Types.Structures;
using TorroVan.Data.Util;



namespace TorroVan.Services.Cache
{
	/// <summary>
	/// Implementation of service interface 'WorkflowTask'
	/// </summary>
	public class PresentationWorkflowTaskService : IWorkflowTaskService 
	{
		/// <summary>
		/// Assigned once in the constructor; null is not rejected there and would surface only on
		/// the first method call.
		/// </summary>
		private IWorkflowTaskService taskService;
	
		public PresentationWorkflowTaskService(IWorkflowTaskService taskService)
		{
			this.taskService = taskService;
		}
	
	

		public MInteger CountTasks(MWFTaskSearchCriteria tmpparamcriteria)
		{			
			return taskService.CountTasks(tmpparamcriteria);
		}
		
		
		public IList<MWFTask> SearchTasks(MWFTaskSearchCriteria tmpparamcriteria)
		{			
			return taskService.SearchTasks(tmpparamcriteria);
		}
		
		
		public MWFTask LoadTask(MCode tmpthisinstance)
		{			
			return taskService.LoadTask(tmpthisinstance);
		}
		
		
		public IList<MCode> SearchWorkflowsHavingTasksForUser(MWFTaskSearchBaseData data)
		{			
			return taskService.SearchWorkflowsHavingTasksForUser(data);
		}
		
		
		public IList<MCode> SearchNodesHavingTasksForUser(MWFTaskSearchData data)
		{			
			return taskService.SearchNodesHavingTasksForUser(data);
		}
		
		
		public void UpdateTaskData(MCode taskCode, MWFTask data)
		{						

			taskService.UpdateTaskData(taskCode, data);
		}
		
		
		/// <summary>
		/// Returns the adapted form definition produced by the inner service; the form passed in is
		/// handed over as is.
		/// </summary>
		public MWFFormDefinition AdaptWorkflowFormDefinition(MCode tmpthisinstance, MWFForm form)
		{			
			return taskService.AdaptWorkflowFormDefinition(tmpthisinstance, form);
		}
		
		
		public MInteger CountWorkflowsHavingTasksForUser(MWFTaskSearchBaseData data)
		{			
			return taskService.CountWorkflowsHavingTasksForUser(data);
		}
}
}
