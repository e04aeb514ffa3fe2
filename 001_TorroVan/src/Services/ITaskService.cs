/*
 * Declares the task operations that an IService implementation must offer. Members without a
 * tmpthisinstance argument create, count, search or load tasks by criteria or code, or act without
 * any argument. Members that take an MCode tmpthisinstance first usually pass a data message with
 * it. Count, Search and SearchFullInfo share MTaskSearchCriteria, so one criteria object can give
 * a total and the matching rows at either level of detail.
 */
using System;
using System.Collections.Generic;
using TorroVan.Messages;

namespace TorroVan.Services
{
    public interface ITaskService : IService
    {
        /// <summary>
        /// Returns an MCode, the same type that Load and every tmpthisinstance member accept.
        /// </summary>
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
        MCode GetTransferBasketForReject(MCode tmpthisinstance);
        MCode GetTransferBasketForFinish(MCode tmpthisinstance);
        void MarkNotify(MCode tmpthisinstance, MTaskNotificationData notificationData_);
        void Accept(MCode tmpthisinstance, MTaskData data_);
        void Progress(MCode tmpthisinstance, MTaskData data_);
        void Reassign(MCode tmpthisinstance, MTaskReassignData reassignData_);
        void Unassign(MCode tmpthisinstance, MTaskData data_);
        void Reject(MCode tmpthisinstance, MTaskMoveData data_);
        /// <summary>
        /// Split and Diffuse are the only members taking tmpthisinstance that return a list of
        /// MCode values.
        /// </summary>
        IList<MCode> Split(MCode tmpthisinstance, MTaskSplitData splitData_);
        IList<MCode> Diffuse(MCode tmpthisinstance, MTaskDiffusionData diffusionData_);
        void Finish(MCode tmpthisinstance, MTaskMoveData data_);
        void Archive(MCode tmpthisinstance, MTaskData data_);
        void Cancel(MCode tmpthisinstance, MTaskData data_);
        void Transfer(MCode tmpthisinstance, MTaskMoveData data_);
        /// <summary>
        /// Delete is the only void member here that takes tmpthisinstance and nothing else.
        /// </summary>
        void Delete(MCode tmpthisinstance);
    }
}
