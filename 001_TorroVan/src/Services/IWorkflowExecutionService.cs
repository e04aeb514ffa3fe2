/*
 * Declares workflow execution operations behind IService. An execution starts either from a
 * workflow code or from MWFStartExecutionData, and both paths return an MCode. The count and the
 * three searches share MWFExecutionSearchCriteria and differ only in returning ids, short info or
 * full MWFExecution values.
 */
using System.Collections.Generic;
using TorroVan.Messages;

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
        IList<MCode> SearchWorkflowStartedByCurrentUser(MWFSearchBaseData data_);
        MWFExecutionShortInfo LoadExecutionShortInfo(MCode workflowexecution_);
        MWFExecution LoadExecution(MCode workflowexecution_);
        /// <summary>
        /// RetryNode takes an active task code rather than an execution code, and it reports its
        /// outcome as an MBool.
        /// </summary>
        MBool RetryNode(MCode activeTaskId_);
        void UpdateForm(MCode tmpthisinstance, MWFForm data_);
        void CancelExecution(MCode tmpthisinstance);
        void DetachObjectFromExecution(MCode tmpthisinstance);
        void AttachObjectToExecution(MCode tmpthisinstance, MCode objectId_);
        void DeleteExecution(MCode tmpthisinstance);
        void ForceDeleteExecution(MCode tmpthisinstance);
    }
}
