using LanvaLio.Messages;
using System.Collections.Generic;

namespace LanvaLio.Services
{
    #region Service Interface

    /// <summary>
    /// Interface of type 'ActiveTask'
    /// </summary>
    public interface IActiveTaskService : IService
    {
        /// <summary>
        /// Count ActiveTasks corresponding to the given search criteria
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        MInteger Count(MActiveTaskSearchCriteria pCriteria);

        /// <summary>
        /// Count ActiveTasks corresponding to the given search criteria
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        System.Threading.Tasks.Task<MInteger> CountAsync(MActiveTaskSearchCriteria pCriteria);

        /// <summary>
        /// Search for ActiveTasks corresponding to the given search criteria
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        IList<MActiveTaskInfo> Search(MActiveTaskSearchCriteria pCriteria);
        
        /// <summary>
        /// Search for ActiveTasks corresponding to the given search criteria
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        System.Threading.Tasks.Task<IList<MActiveTaskInfo>> SearchAsync(MActiveTaskSearchCriteria pCriteria);

        /// <summary>
        /// Search for ActiveTasks corresponding to the given search criteria (including workflow step definition data)
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        IList<MActiveTaskFullInfo> SearchFullInfo(MActiveTaskSearchCriteria pCriteria);

        /// <summary>
        /// Search for ActiveTasks corresponding to the given search criteria (including workflow step definition data)
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        System.Threading.Tasks.Task<IList<MActiveTaskFullInfo>> SearchFullInfoAsync(MActiveTaskSearchCriteria pCriteria);

        /// <summary>
        /// Load an ActiveTask by its unique identifier
        /// </summary>
        /// <param name="pActiveTask">ActiveTask identifier</param>
        MActiveTaskInfo Load(MCode pActiveTask);

        /// <summary>
        /// Load an ActiveTask by its unique identifier
        /// </summary>
        /// <param name="pActiveTask">ActiveTask identifier</param>
        System.Threading.Tasks.Task<MActiveTaskInfo> LoadAsync(MCode pActiveTask);
        
        /// <summary>
        /// Searches for distinct graph names within the given search criteria
        /// </summary>
        /// <param name="pData">search criteria</param>
        IList<MCode> SearchDistinctGraphNames(MActiveTaskSearchCriteria pData);
        
        /// <summary>
        /// Searches for distinct graph names within the given search criteria
        /// </summary>
        /// <param name="pData">search criteria</param>
        System.Threading.Tasks.Task<IList<MCode>> SearchDistinctGraphNamesAsync(MActiveTaskSearchCriteria pData);
        
        /// <summary>
        /// Searches for distinct node names within the given search criteria
        /// </summary>
        /// <param name="pData">search criteria</param>
        IList<MWFGraphNodePair> SearchDistinctNodeNames(MActiveTaskSearchCriteria pData);
        
        /// <summary>
        /// Searches for distinct node names within the given search criteria
        /// </summary>
        /// <param name="pData">search criteria</param>
        System.Threading.Tasks.Task<IList<MWFGraphNodePair>> SearchDistinctNodeNamesAsync(MActiveTaskSearchCriteria pData);
        
        /// <summary>
        /// Computes a summary on active tasks grouped by a specific criteria
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        IList<MActiveTaskSummaryInfo> ComputeActiveTasksSummary(MActiveTaskSearchCriteria pCriteria);
        
        /// <summary>
        /// Computes a summary on active tasks grouped by a specific criteria
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        System.Threading.Tasks.Task<IList<MActiveTaskSummaryInfo>> ComputeActiveTasksSummaryAsync(MActiveTaskSearchCriteria pCriteria);
        
        /// <summary>
        /// Accept a task
        /// </summary>
        /// <param name="pInstance">Task identifier</param>
        void AcceptTask(MCode pInstance);

        /// <summary>
        /// Accept a task
        /// </summary>
        /// <param name="pInstance">Task identifier</param>
        System.Threading.Tasks.Task AcceptTaskAsync(MCode pInstance);
        
        /// <summary>
        /// Complete a task and advance execution
        /// </summary>
        /// <param name="pInstance">ActiveTask identifier</param>
        void CompleteTask(MCode pInstance);

        /// <summary>
        /// Complete a task and advance execution
        /// </summary>
        /// <param name="pInstance">ActiveTask identifier</param>
        System.Threading.Tasks.Task CompleteTaskAsync(MCode pInstance);
        
        /// <summary>
        /// Reassigns a task to a user
        /// </summary>
        /// <param name="pInstance">Task identifier</param>
        /// <param name="pNewUser">User identifier</param>
        void ReassignTask(MCode pInstance, MCode pNewUser);

        /// <summary>
        /// Reassigns a task to a user
        /// </summary>
        /// <param name="pInstance">Task identifier</param>
        /// <param name="pNewUser">User identifier</param>
        System.Threading.Tasks.Task ReassignTaskAsync(MCode pInstance, MCode pNewUser);
        
        /// <summary>
        /// Moves a task to a do admin in place search matching criteria
        /// </summary>
        /// <param name="pInstance">Task</param>
        void UnassignTask(MCode pInstance);

        /// <summary>
        /// Moves a task to a do admin in place search matching criteria
        /// </summary>
        /// <param name="pInstance">Task</param>
        System.Threading.Tasks.Task UnassignTaskAsync(MCode pInstance);
        
        /// <summary>
        /// Updates a task's task data
        /// </summary>
        /// <param name="pInstance">The task's id to update</param>
        /// <param name="pData">The new data</param>
        void UpdateTaskData(MCode pInstance, MWFTask pData);

        /// <summary>
        /// Updates a task's task data
        /// </summary>
        /// <param name="pInstance">The task's id to update</param>
        /// <param name="pData">The new data</param>
        System.Threading.Tasks.Task UpdateTaskDataAsync(MCode pInstance, MWFTask pData);
        
        /// <summary>
        /// Creates a subtask
        /// </summary>
        /// <param name="pInstance">The task to create the subtask for</param>
        /// <param name="pSubtaskData">The subtask data</param>
        /// <param name="pLockParent">Indicates, if the parent task should be locked after subtask creation.</param>
        void CreateSubtask(MCode pInstance, MTaskCreateData pSubtaskData, MBool pLockParent);

        /// <summary>
        /// Creates a subtask
        /// </summary>
        /// <param name="pInstance">The task to create the subtask for</param>
        /// <param name="pSubtaskData">The subtask data</param>
        /// <param name="pLockParent">Indicates, if the parent task should be locked after subtask creation.</param>
        System.Threading.Tasks.Task CreateSubtaskAsync(MCode pInstance, MTaskCreateData pSubtaskData, MBool pLockParent);
        
        /// <summary>
        /// Updates the lock state of a subtask
        /// </summary>
        /// <param name="pInstance">The task to update the lock state for</param>
        /// <param name="pSubtaskId">The subtask's id</param>
        /// <param name="pLockState">The lock state to set</param>
        void UpdateSubtaskLockState(MCode pInstance, MCode pSubtaskId, MBool pLockState);

        /// <summary>
        /// Updates the lock state of a subtask
        /// </summary>
        /// <param name="pInstance">The task to update the lock state for</param>
        /// <param name="pSubtaskId">The subtask's id</param>
        /// <param name="pLockState">The lock state to set</param>
        System.Threading.Tasks.Task UpdateSubtaskLockStateAsync(MCode pInstance, MCode pSubtaskId, MBool pLockState);
    }

    #endregion
}
