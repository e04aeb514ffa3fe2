/*
 * Tasks are created, counted, searched and loaded here. Per-user task type lookups take paging,
 * and summaries are computed. Transitions act on one task whose MCode is passed as
 * tmpthisinstance, carrying MTaskData, MTaskMoveData, or a dedicated type for notify, reassign,
 * split and diffusion.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

using TorroVan.Messages;

namespace TorroVan.Services
{
    public interface ITaskService : IService
    {
        MCode Create(MTaskCreateData definition_);
        MLong CountTasksOfTypeWithOpportunityDate(MCode tasktype_);
        MInteger Count(MTaskSearchCriteria criteria_);
        IList<MTaskInfo> Search(MTaskSearchCriteria criteria_);
        IList<MTaskFullInfo> SearchFullInfo(MTaskSearchCriteria criteria_);
        MTaskInfo Load(MCode task_);

        void ActivateInopportuneTasks();
        IList<MCode> SearchTypesOfTaskToDoForCurrentUser(MSearchPaging paging_);
        IList<MCode> SearchTypesOfTaskToMonitorForCurrentUser(MSearchPaging paging_);
        IList<MTaskSummaryInfo> ComputeTasksSummary(MTaskSummaryCriteria criteria_);
        /// <summary>
        /// Each looks up a basket code for the given task, one for reject and one for finish.
        /// Reject and Finish take MTaskMoveData, as does Transfer.
        /// </summary>
        MCode GetTransferBasketForReject(MCode tmpthisinstance);
        MCode GetTransferBasketForFinish(MCode tmpthisinstance);

        void MarkNotify(MCode tmpthisinstance, MTaskNotificationData notificationData_);
        void Accept(MCode tmpthisinstance, MTaskData data_);
        void Progress(MCode tmpthisinstance, MTaskData data_);
        void Reassign(MCode tmpthisinstance, MTaskReassignData reassignData_);
        void Unassign(MCode tmpthisinstance, MTaskData data_);
        void Reject(MCode tmpthisinstance, MTaskMoveData data_);
        /// <summary>
        /// Split and Diffuse are the transitions that return a list of codes rather than nothing.
        /// </summary>
        IList<MCode> Split(MCode tmpthisinstance, MTaskSplitData splitData_);
        IList<MCode> Diffuse(MCode tmpthisinstance, MTaskDiffusionData diffusionData_);
        void Finish(MCode tmpthisinstance, MTaskMoveData data_);
        void Archive(MCode tmpthisinstance, MTaskData data_);
        void Cancel(MCode tmpthisinstance, MTaskData data_);
        void Transfer(MCode tmpthisinstance, MTaskMoveData data_);

        void Delete(MCode tmpthisinstance);
    }
}
