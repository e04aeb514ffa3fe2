using System.Collections.Generic;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services
{
    /// <summary>
    /// Contract for the active workflow tasks of the current user: search, accept, complete, reassign and subtasks.
    /// </summary>
    public interface IActiveTaskService : IService
    {
        MInteger Count(MActiveTaskSearchCriteria pCriteria);
        IList<MActiveTaskInfo> Search(MActiveTaskSearchCriteria pCriteria);
        IList<MActiveTaskFullInfo> SearchFullInfo(MActiveTaskSearchCriteria pCriteria);
        MActiveTaskInfo Load(MCode pActiveTask);
        IList<MCode> SearchDistinctGraphNames(MActiveTaskSearchCriteria pData);
        IList<MWFGraphNodePair> SearchDistinctNodeNames(MActiveTaskSearchCriteria pData);
        IList<MActiveTaskSummaryInfo> ComputeActiveTasksSummary(MActiveTaskSearchCriteria pCriteria);
        void AcceptTask(MCode pActivetask);
        void CompleteTask(MCode pActivetask);
        void CompleteTaskWithData(MCode pActivetask, MWFTask pData);
        void ReassignTask(MCode pActivetask, MCode pNewUser);
        void UnassignTask(MCode pActivetask);
        void UpdateTaskData(MCode pActivetask, MWFTask pData);
        void CreateSubtask(MCode pActivetask, MTaskCreateData pSubtaskData, MBool pLockParent);
        void UpdateSubtaskLockState(MCode pActivetask, MCode pSubtaskId, MBool pLockState);
    }
}

