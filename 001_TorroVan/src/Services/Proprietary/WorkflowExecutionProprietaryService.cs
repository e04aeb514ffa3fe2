/*
 * Implements IWorkflowExecutionService by forwarding each method to the same-named static method
 * of TorroVan.Services.API.WorkflowExecution. The caller's arguments go first and the Connection
 * saved at construction goes last. Search and count methods share MWFExecutionSearchCriteria, load
 * and retry calls take one MCode, and the operations after RetryNode take tmpthisinstance as their
 * first argument. The class holds no state besides the connection.
 */
using TorroVan.Messages;
using TorroVan.LowLevel;

namespace TorroVan.Services.Proprietary
{
    internal class WorkflowExecutionProprietaryService : IWorkflowExecutionService, IService
    {
        /// <summary>
        /// Assigned once by the constructor and reused unchanged by every forwarded call.
        /// </summary>
        private Connection dcc;

        public WorkflowExecutionProprietaryService(Connection dcc)
        {
            this.dcc = dcc;
        }

        public MCode StartExecution(MCode workflow_)
        {
            return TorroVan.Services.API.WorkflowExecution.StartExecution(workflow_, dcc);
        }

        public MInteger CountExecutions(MWFExecutionSearchCriteria criteria_)
        {
            return TorroVan.Services.API.WorkflowExecution.CountExecutions(criteria_, dcc);
        }

        /// <summary>
        /// The three Search variants take the same criteria as CountExecutions and differ only in
        /// whether ids, short info or full MWFExecution values come back.
        /// </summary>
        public System.Collections.Generic.IList<MCode> SearchExecutionId(MWFExecutionSearchCriteria criteria_)
        {
            return TorroVan.Services.API.WorkflowExecution.SearchExecutionId(criteria_, dcc);
        }

        public System.Collections.Generic.IList<MWFExecutionShortInfo> SearchExecutionShortInfo(MWFExecutionSearchCriteria criteria_)
        {
            return TorroVan.Services.API.WorkflowExecution.SearchExecutionShortInfo(criteria_, dcc);
        }

        public System.Collections.Generic.IList<MWFExecution> SearchExecutionInfo(MWFExecutionSearchCriteria criteria_)
        {
            return TorroVan.Services.API.WorkflowExecution.SearchExecutionInfo(criteria_, dcc);
        }

        /// <summary>
        /// StartExecutionForObject and StartExecution both return an MCode from the API; this one
        /// takes an MWFStartExecutionData instead of a bare workflow code.
        /// </summary>
        public MCode StartExecutionForObject(MWFStartExecutionData data_)
        {
            return TorroVan.Services.API.WorkflowExecution.StartExecutionForObject(data_, dcc);
        }

        public System.Collections.Generic.IList<MCode> SearchWorkflowStartedByCurrentUser(MWFSearchBaseData data_)
        {
            return TorroVan.Services.API.WorkflowExecution.SearchWorkflowStartedByCurrentUser(data_, dcc);
        }

        public MWFExecutionShortInfo LoadExecutionShortInfo(MCode workflowexecution_)
        {
            return TorroVan.Services.API.WorkflowExecution.LoadExecutionShortInfo(workflowexecution_, dcc);
        }

        public MWFExecution LoadExecution(MCode workflowexecution_)
        {
            return TorroVan.Services.API.WorkflowExecution.LoadExecution(workflowexecution_, dcc);
        }

        public MBool RetryNode(MCode activeTaskId_)
        {
            return TorroVan.Services.API.WorkflowExecution.RetryNode(activeTaskId_, dcc);
        }

        public void UpdateForm(MCode tmpthisinstance, MWFForm data_)
        {
            TorroVan.Services.API.WorkflowExecution.UpdateForm(tmpthisinstance, data_, dcc);
        }

        public void CancelExecution(MCode tmpthisinstance)
        {
            TorroVan.Services.API.WorkflowExecution.CancelExecution(tmpthisinstance, dcc);
        }

        public void DetachObjectFromExecution(MCode tmpthisinstance)
        {
            TorroVan.Services.API.WorkflowExecution.DetachObjectFromExecution(tmpthisinstance, dcc);
        }

        /// <summary>
        /// AttachObjectToExecution takes the object code as a second MCode after tmpthisinstance,
        /// while DetachObjectFromExecution takes only tmpthisinstance.
        /// </summary>
        public void AttachObjectToExecution(MCode tmpthisinstance, MCode objectId_)
        {
            TorroVan.Services.API.WorkflowExecution.AttachObjectToExecution(tmpthisinstance, objectId_, dcc);
        }

        public void DeleteExecution(MCode tmpthisinstance)
        {
            TorroVan.Services.API.WorkflowExecution.DeleteExecution(tmpthisinstance, dcc);
        }

        /// <summary>
        /// DeleteExecution and ForceDeleteExecution have identical signatures here; any difference
        /// between them comes from the API methods they call.
        /// </summary>
        public void ForceDeleteExecution(MCode tmpthisinstance)
        {
            TorroVan.Services.API.WorkflowExecution.ForceDeleteExecution(tmpthisinstance, dcc);
        }
    }
}
