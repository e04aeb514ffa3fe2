/*
 * Passes every workflow execution request straight to the service supplied at construction and
 * returns its result unchanged. Nothing is cached, filtered or reordered here, so each call
 * reaches the inner service once with the same arguments. Any exception the inner service throws
 * propagates to the caller as is. The only state is the wrapped service reference, which does not
 * change after construction.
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
	/// Implementation of service interface 'WorkflowExecution'
	/// </summary>
	public class PresentationWorkflowExecutionService : IWorkflowExecutionService 
	{
		/// <summary>
		/// Set once in the constructor and never reassigned; every member reads it.
		/// </summary>
		private IWorkflowExecutionService workFlowExecutionService;
	
		/// <summary>
		/// No null check is made, so a null argument is accepted here and fails only when a method
		/// is first called, with a NullReferenceException.
		/// </summary>
		public PresentationWorkflowExecutionService(IWorkflowExecutionService workFlowExecutionService)
		{
			this.workFlowExecutionService = workFlowExecutionService;
		}
	
	

		public MInteger CountExecutions(MWFExecutionSearchCriteria tmpparamcriteria)
		{			
			return workFlowExecutionService.CountExecutions(tmpparamcriteria);
		}
		
		
		public IList<MWFExecution> SearchExecutionInfo(MWFExecutionSearchCriteria tmpparamcriteria)
		{			
			return workFlowExecutionService.SearchExecutionInfo(tmpparamcriteria);
		}
		
		
		public IList<MWFExecutionShortInfo> SearchExecutionShortInfo(MWFExecutionSearchCriteria tmpparamcriteria)
		{			
			return workFlowExecutionService.SearchExecutionShortInfo(tmpparamcriteria);
		}
		
		
		/// <summary>
		/// Returns the code produced by the inner service; no copy of the start data is kept here.
		/// </summary>
		public MCode StartExecutionForObject(MWFStartExecutionData data)
		{			
			return workFlowExecutionService.StartExecutionForObject(data);
		}
		
		
		public MWFExecution LoadExecution(MCode tmpthisinstance)
		{			
			return workFlowExecutionService.LoadExecution(tmpthisinstance);
		}
		
		
		public MWFExecutionShortInfo LoadExecutionShortInfo(MCode tmpthisinstance)
		{			
			return workFlowExecutionService.LoadExecutionShortInfo(tmpthisinstance);
		}
		
		
		public MCode StartExecution(MCode tmpthisinstance)
		{			
			return workFlowExecutionService.StartExecution(tmpthisinstance);
		}
		
		
		public void CancelExecution(MCode tmpthisinstance)
		{						

			workFlowExecutionService.CancelExecution(tmpthisinstance);
		}
		
		
		public void DeleteExecution(MCode tmpthisinstance)
		{						

			workFlowExecutionService.DeleteExecution(tmpthisinstance);
		}
		
		
		/// <summary>
		/// Forwarded the same way as DeleteExecution; any difference between the two deletions is
		/// decided by the inner service.
		/// </summary>
		public void ForceDeleteExecution(MCode tmpparamexecutionId)
		{						

			workFlowExecutionService.ForceDeleteExecution(tmpparamexecutionId);
		}
		
		
		public void DetachObjectFromExecution(MCode tmpthisinstance)
		{						

			workFlowExecutionService.DetachObjectFromExecution(tmpthisinstance);
		}
		
		
		public IList<MCode> SearchExecutionId(MWFExecutionSearchCriteria tmpparamcriteria)
		{			
			return workFlowExecutionService.SearchExecutionId(tmpparamcriteria);
		}
		
		
		public IList<MCode> SearchWorkflowStartedByCurrentUser(MWFSearchBaseData data)
		{			
			return workFlowExecutionService.SearchWorkflowStartedByCurrentUser(data);
		}
		
		
		/// <summary>
		/// The MBool comes from the inner service and is returned without inspection.
		/// </summary>
		public MBool RetryNode(MCode activeTaskId_)
		{			
			return workFlowExecutionService.RetryNode(activeTaskId_);
		}
		
		
		public void UpdateForm(MCode tmpthisinstance, MWFForm data)
		{						

			workFlowExecutionService.UpdateForm(tmpthisinstance, data);
		}
		
		
		public void AttachObjectToExecution(MCode tmpthisinstance, MCode objectId_)
		{						

			workFlowExecutionService.AttachObjectToExecution(tmpthisinstance, objectId_);
		}
}
}
