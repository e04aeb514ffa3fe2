/*
 * Declares the workflow execution service contract, extending IService. It covers starting
 * executions from a workflow or for an object, counting and searching them at several detail
 * levels, and loading one. It also has per-execution operations keyed by an MCode.
 */
using System.Collections.Generic;
using TorroVan.Messages;
using TorroVan.Services;

namespace TorroVan.Services
{
    public interface IWorkflowExecutionService : IService
    {
        MCode StartExecution(MCode workflow_);
        MInteger CountExecutions(MWFExecutionSearchCriteria criteria_);
        IList<MCode> SearchExecutionId(MWFExecutionSearchCriteria criteria_);
        IList<MWFExecutionShortInfo> SearchExecutionShortInfo(MWFExecutionSearchCriteria criteria_);
        IList<MWFExecution> SearchExecutionInfo(MWFExecutionSearchCriteria criteria_);
        MCode StartExecutionForObject(MWFStartExecutionData data_);
        /// <summary>
        /// Takes MWFSearchBaseData rather than the MWFExecutionSearchCriteria used by the count and
        /// search methods above.
        /// </summary>
        IList<MCode> SearchWorkflowStartedByCurrentUser(MWFSearchBaseData data_);
        MWFExecutionShortInfo LoadExecutionShortInfo(MCode workflowexecution_);
        MWFExecution LoadExecution(MCode workflowexecution_);
        void RetryExecution(MCode workflowexecution_);
        /// <summary>
        /// From here on, the first MCode names the execution the operation acts on.
        /// </summary>
        void UpdateForm(MCode tmpthisinstance, MWFForm data_);
        void CancelExecution(MCode tmpthisinstance);
        void DetachObjectFromExecution(MCode tmpthisinstance);
        void AttachObjectToExecution(MCode tmpthisinstance, MCode objectId_);
        void DeleteExecution(MCode tmpthisinstance);
        void ForceDeleteExecution(MCode tmpthisinstance);
    }
}
