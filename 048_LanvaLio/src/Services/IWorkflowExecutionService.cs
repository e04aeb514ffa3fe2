/*
 * Declares the contract for workflow executions. It covers starting one from a workflow code or
 * from MWFStartExecutionData, and counting and searching executions with one
 * MWFExecutionSearchCriteria at three levels of detail. It also covers per-execution operations
 * that take the execution's MCode first. Each operation exists as a blocking method and a
 * Task-returning twin with the same parameters.
 */
using LanvaLio.Messages;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanvaLio.Services
{
    public interface IWorkflowExecutionService : IService
    {
        /// <summary>
        /// StartExecution and StartExecutionForObject both return an MCode, the type that every
        /// method in the instance region takes as its first argument.
        /// </summary>
        MCode StartExecution( MCode pWorkflow);

        Task<MCode> StartExecutionAsync( MCode pWorkflow);

        MInteger CountExecutions( MWFExecutionSearchCriteria pCriteria);

        Task<MInteger> CountExecutionsAsync( MWFExecutionSearchCriteria pCriteria);

        IList<MCode> SearchExecutionId( MWFExecutionSearchCriteria pCriteria);

        Task<IList<MCode>> SearchExecutionIdAsync( MWFExecutionSearchCriteria pCriteria);

        IList<MWFExecutionShortInfo> SearchExecutionShortInfo( MWFExecutionSearchCriteria pCriteria);

        Task<IList<MWFExecutionShortInfo>> SearchExecutionShortInfoAsync( MWFExecutionSearchCriteria pCriteria);

        IList<MWFExecution> SearchExecutionInfo( MWFExecutionSearchCriteria pCriteria);

        Task<IList<MWFExecution>> SearchExecutionInfoAsync( MWFExecutionSearchCriteria pCriteria);

        MCode StartExecutionForObject( MWFStartExecutionData pData);

        Task<MCode> StartExecutionForObjectAsync( MWFStartExecutionData pData);

        /// <summary>
        /// Takes MWFSearchBaseData rather than the execution criteria type, and this interface
        /// declares no count method paired with it.
        /// </summary>
        IList<MCode> SearchWorkflowStartedByCurrentUser( MWFSearchBaseData pData);

        Task<IList<MCode>> SearchWorkflowStartedByCurrentUserAsync( MWFSearchBaseData pData);
        #region Instance methods

        MWFExecutionShortInfo LoadExecutionShortInfo( MCode pWorkflowexecution);

        Task<MWFExecutionShortInfo> LoadExecutionShortInfoAsync( MCode pWorkflowexecution);

        MWFExecution LoadExecution( MCode pWorkflowexecution);

        Task<MWFExecution> LoadExecutionAsync( MCode pWorkflowexecution);

        void RetryExecution( MCode pWorkflowexecution);

        Task RetryExecutionAsync( MCode pWorkflowexecution);  

        void UpdateForm( MCode pInstance, MWFForm pData);

        Task UpdateFormAsync( MCode pInstance, MWFForm pData);

        void CancelExecution( MCode pInstance);

        Task CancelExecutionAsync( MCode pInstance);

        /// <summary>
        /// Detaching takes only the execution code, while AttachObjectToExecution also takes the
        /// code of the object to attach.
        /// </summary>
        void DetachObjectFromExecution( MCode pInstance);

        Task DetachObjectFromExecutionAsync( MCode pInstance);

        void AttachObjectToExecution( MCode pInstance,  MCode pObjectId);

        Task AttachObjectToExecutionAsync( MCode pInstance,  MCode pObjectId);

        /// <summary>
        /// DeleteExecution and ForceDeleteExecution have identical signatures, so only the method a
        /// caller picks decides which behaviour runs.
        /// </summary>
        void DeleteExecution( MCode pInstance);

        Task DeleteExecutionAsync( MCode pInstance);

        void ForceDeleteExecution( MCode pInstance);

        Task ForceDeleteExecutionAsync( MCode pInstance);

        #endregion
    }
}
