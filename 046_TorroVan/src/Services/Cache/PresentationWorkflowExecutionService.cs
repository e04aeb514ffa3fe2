/*
 * Wraps another workflow-execution service and forwards every call, argument and return value to
 * it unchanged, with no caching or other logic of its own. HttpServiceFactory.GetCacheService
 * finds this class by reflection. From IWorkflowExecutionService it builds the name
 * "TorroVan.Services.Cache.Presentation" + "WorkflowExecution" + "Service", then passes a freshly
 * created implementation as the single constructor argument. Each forwarded method therefore
 * returns and throws exactly as the wrapped implementation does.
 */
namespace TorroVan.Services.Cache
{
    using TorroVan.DataCache;
    using TorroVan.Messages;
    using TorroVan.Services;
    using System.Collections.Generic;
    using System.Runtime;

    /// <summary>
    /// Renaming this class or moving it out of TorroVan.Services.Cache makes the factory's
    /// Type.GetType lookup return null, and GetCacheService then hands out the plain implementation
    /// instead of this wrapper.
    /// </summary>
    public class PresentationWorkflowExecutionService : IWorkflowExecutionService
    {
        /// <summary>
        /// The implementation every method delegates to; set once in the constructor and never
        /// replaced.
        /// </summary>
        private IWorkflowExecutionService workFlowExecutionService;

        /// <summary>
        /// The factory calls this through Activator.CreateInstance with exactly one argument, so a
        /// constructor taking a single value assignable from that implementation must remain. A
        /// null argument is stored as is and only surfaces as a NullReferenceException on the first
        /// forwarded call.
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



        public void RetryExecution(MCode workflowexecution)
        {
            workFlowExecutionService.RetryExecution(workflowexecution);
        }



        public void CancelExecution(MCode tmpthisinstance)
        {
            workFlowExecutionService.CancelExecution(tmpthisinstance);
        }



        public void DeleteExecution(MCode tmpthisinstance)
        {
            workFlowExecutionService.DeleteExecution(tmpthisinstance);
        }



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
