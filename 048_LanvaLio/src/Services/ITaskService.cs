/*
 * Declares the task workflow service. Tasks are created from MTaskCreateData, found by criteria or
 * by the current user's to-do and monitoring types, and then moved through state-changing calls
 * keyed by the task's MCode. Each call has a blocking form and an Async form returning a Task of
 * the same result. The state-changing calls group by payload: MTaskData, MTaskMoveData, or a
 * dedicated reassign, split, diffusion or notification type.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using LanvaLio.Messages;
using TorroVan.Types;

namespace LanvaLio.Services
{
    public interface ITaskService : IService
    {
        MCode Create(MTaskCreateData pDefinition);
        Task<MCode> CreateAsync(MTaskCreateData pDefinition);
        /// <summary>
        /// Returns an MLong, unlike Count below, which returns an MInteger for general criteria.
        /// </summary>
        MLong CountTasksOfTypeWithOpportunityDate(MCode pTasktype);
        Task<MLong> CountTasksOfTypeWithOpportunityDateAsync(MCode pTasktype);
        MInteger Count(MTaskSearchCriteria pCriteria);
        Task<MInteger> CountAsync(MTaskSearchCriteria pCriteria);
        IList<MTaskInfo> Search(MTaskSearchCriteria pCriteria);
        Task<IList<MTaskInfo>> SearchAsync(MTaskSearchCriteria pCriteria);
        /// <summary>
        /// SearchFullInfo uses the same criteria as Search but returns MTaskFullInfo records
        /// instead of MTaskInfo.
        /// </summary>
        IList<MTaskFullInfo> SearchFullInfo(MTaskSearchCriteria pCriteria);
        Task<IList<MTaskFullInfo>> SearchFullInfoAsync(MTaskSearchCriteria pCriteria);
        MTaskInfo Load(MCode pTask);
        Task<MTaskInfo> LoadAsync(MCode pTask);
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        void ActivateInopportuneTasks();
        Task ActivateInopportuneTasksAsync();
        /// <summary>
        /// Both current-user searches take only paging and return task-type codes, not tasks; no
        /// user is passed in.
        /// </summary>
        IList<MCode> SearchTypesOfTaskToDoForCurrentUser(MSearchPaging pPaging);
        Task<IList<MCode>> SearchTypesOfTaskToDoForCurrentUserAsync(MSearchPaging pPaging);
        IList<MCode> SearchTypesOfTaskToMonitorForCurrentUser(MSearchPaging pPaging);
        Task<IList<MCode>> SearchTypesOfTaskToMonitorForCurrentUserAsync(MSearchPaging pPaging);
        /// <summary>
        /// The summary uses its own MTaskSummaryCriteria and returns a list of MTaskSummaryInfo.
        /// </summary>
        IList<MTaskSummaryInfo> ComputeTasksSummary(MTaskSummaryCriteria pCriteria);
        Task<IList<MTaskSummaryInfo>> ComputeTasksSummaryAsync(MTaskSummaryCriteria pCriteria);
        /// <summary>
        /// These return a basket code for a task's reject or finish step as a query separate from
        /// Reject and Finish themselves.
        /// </summary>
        MCode GetTransferBasketForReject(MCode pInstance);
        Task<MCode> GetTransferBasketForRejectAsync(MCode pInstance);
        MCode GetTransferBasketForFinish(MCode pInstance);
        Task<MCode> GetTransferBasketForFinishAsync(MCode pInstance);
        void MarkNotify(MCode pInstance, MTaskNotificationData pNotificationData);
        Task MarkNotifyAsync(MCode pInstance, MTaskNotificationData pNotificationData);
        /// <summary>
        /// Accept, Progress, Unassign, Archive and Cancel take MTaskData and return nothing.
        /// </summary>
        void Accept(MCode pInstance, MTaskData pData);
        Task AcceptAsync(MCode pInstance, MTaskData pData);
        void Progress(MCode pInstance, MTaskData pData);
        Task ProgressAsync(MCode pInstance, MTaskData pData);
        void Reassign(MCode pInstance, MTaskReassignData pReassignData);
        Task ReassignAsync(MCode pInstance, MTaskReassignData pReassignData);
        void Unassign(MCode pInstance, MTaskData pData);
        Task UnassignAsync(MCode pInstance, MTaskData pData);
        /// <summary>
        /// Reject, Finish and Transfer take MTaskMoveData instead.
        /// </summary>
        void Reject(MCode pInstance, MTaskMoveData pData);
        Task RejectAsync(MCode pInstance, MTaskMoveData pData);
        /// <summary>
        /// Split and Diffuse are the only transitions that return something: a list of MCode values
        /// rather than nothing.
        /// </summary>
        IList<MCode> Split(MCode pInstance, MTaskSplitData pSplitData);
        Task<IList<MCode>> SplitAsync(MCode pInstance, MTaskSplitData pSplitData);
        IList<MCode> Diffuse(MCode pInstance, MTaskDiffusionData pDiffusionData);
        Task<IList<MCode>> DiffuseAsync(MCode pInstance, MTaskDiffusionData pDiffusionData);
        void Finish(MCode pInstance, MTaskMoveData pData);
        Task FinishAsync(MCode pInstance, MTaskMoveData pData);
        void Archive(MCode pInstance, MTaskData pData);
        Task ArchiveAsync(MCode pInstance, MTaskData pData);
        void Cancel(MCode pInstance, MTaskData pData);
        Task CancelAsync(MCode pInstance, MTaskData pData);
        void Transfer(MCode pInstance, MTaskMoveData pData);
        Task TransferAsync(MCode pInstance, MTaskMoveData pData);
        /// <summary>
        /// Delete takes only the task code, with no payload.
        /// </summary>
        void Delete(MCode pInstance);
        Task DeleteAsync(MCode pInstance);
    }
}
