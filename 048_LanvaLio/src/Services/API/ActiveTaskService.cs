/*
 * Queries and drives workflow tasks for the current database through the shared connection. Read
 * calls are GETs. Count, search and full search share one path and one criteria type and differ
 * only in the format value. Graph names, node names and the summary each use their own sub-path.
 * Action calls (accept, complete, reassign, unassign, update data and the two subtask calls) are
 * POSTs to a verb sub-path under the task's code. Accept, complete and unassign send a null body.
 * Every call has a task-returning twin that sends the same request.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanvaLio.Connection;
using LanvaLio.Messages;

namespace LanvaLio.Services.API
{
    /// <summary>
    /// The class holds no state besides the connection, so one instance can issue any of these
    /// calls in any order.
    /// </summary>
    internal sealed class ActiveTaskService : IActiveTaskService
    {
        public ActiveTaskService(IConnection pConnection)
        {
            Connection = pConnection;
        }

        public IConnection Connection { get; }

        public MInteger Count(MActiveTaskSearchCriteria pCriteria)
        {
            // Count asks for format count and reads the reply as a single MInteger. Its criteria
            // type is the same one Search takes, so one criteria object can size a result before
            // it is fetched.
            return Connection.SendGet<MInteger>(@"/database/code({database})/activetask", new string[] {}, new IMessage[] {}, new[] {@"format", @"criteria"}, new IMessage[] {new MCode(@"count"), pCriteria});
        }

        public Task<MInteger> CountAsync(MActiveTaskSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<MInteger>(@"/database/code({database})/activetask", new string[] {}, new IMessage[] {}, new[] {@"format", @"criteria"}, new IMessage[] {new MCode(@"count"), pCriteria});
        }

        public IList<MActiveTaskInfo> Search(MActiveTaskSearchCriteria pCriteria)
        {
            return Connection.SendGet<IList<MActiveTaskInfo>>(@"/database/code({database})/activetask", new string[] {}, new IMessage[] {}, new[] {@"format", @"criteria"}, new IMessage[] {new MCode(@"info"), pCriteria});
        }

        public Task<IList<MActiveTaskInfo>> SearchAsync(MActiveTaskSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<IList<MActiveTaskInfo>>(@"/database/code({database})/activetask", new string[] {}, new IMessage[] {}, new[] {@"format", @"criteria"}, new IMessage[] {new MCode(@"info"), pCriteria});
        }

        public IList<MActiveTaskFullInfo> SearchFullInfo(MActiveTaskSearchCriteria pCriteria)
        {
            // Full search differs from Search only in the fullinfo format value and the
            // MActiveTaskFullInfo element type.
            return Connection.SendGet<IList<MActiveTaskFullInfo>>(@"/database/code({database})/activetask", new string[] {}, new IMessage[] {}, new[] {@"format", @"criteria"}, new IMessage[] {new MCode(@"fullinfo"), pCriteria});
        }

        public Task<IList<MActiveTaskFullInfo>> SearchFullInfoAsync(MActiveTaskSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<IList<MActiveTaskFullInfo>>(@"/database/code({database})/activetask", new string[] {}, new IMessage[] {}, new[] {@"format", @"criteria"}, new IMessage[] {new MCode(@"fullinfo"), pCriteria});
        }

        public MActiveTaskInfo Load(MCode pActiveTask)
        {
            // Unlike the searches, Load sends no format query and reads the reply as
            // MActiveTaskInfo.
            return Connection.SendGet<MActiveTaskInfo>(@"/database/code({database})/activetask/code({activeTask})", new[] {@"activeTask"}, new IMessage[] {pActiveTask}, new string[] {}, new IMessage[] {});
        }

        public Task<MActiveTaskInfo> LoadAsync(MCode pActiveTask)
        {
            return Connection.SendGetAsync<MActiveTaskInfo>(@"/database/code({database})/activetask/code({activeTask})", new[] {@"activeTask"}, new IMessage[] {pActiveTask}, new string[] {}, new IMessage[] {});
        }

        public IList<MCode> SearchDistinctGraphNames(MActiveTaskSearchCriteria pData)
        {
            // The criteria go under the query name data rather than criteria and are paired with
            // format code. The reply is a list of MCode graph names.
            return Connection.SendGet<IList<MCode>>(@"/database/code({database})/activetask/graph", new string[] {}, new IMessage[] {}, new[] {@"format", @"data"}, new IMessage[] {new MCode(@"code"), pData});
        }

        public Task<IList<MCode>> SearchDistinctGraphNamesAsync(MActiveTaskSearchCriteria pData)
        {
            return Connection.SendGetAsync<IList<MCode>>(@"/database/code({database})/activetask/graph", new string[] {}, new IMessage[] {}, new[] {@"format", @"data"}, new IMessage[] {new MCode(@"code"), pData});
        }

        public IList<MWFGraphNodePair> SearchDistinctNodeNames(MActiveTaskSearchCriteria pData)
        {
            // This sends only the data query, with no format value, and reads each item of the
            // reply as an MWFGraphNodePair.
            return Connection.SendGet<IList<MWFGraphNodePair>>(@"/database/code({database})/activetask/node", new string[] {}, new IMessage[] {}, new[] {@"data"}, new IMessage[] {pData});
        }

        public Task<IList<MWFGraphNodePair>> SearchDistinctNodeNamesAsync(MActiveTaskSearchCriteria pData)
        {
            return Connection.SendGetAsync<IList<MWFGraphNodePair>>(@"/database/code({database})/activetask/node", new string[] {}, new IMessage[] {}, new[] {@"data"}, new IMessage[] {pData});
        }

        public IList<MActiveTaskSummaryInfo> ComputeActiveTasksSummary(MActiveTaskSearchCriteria pCriteria)
        {
            // The summary endpoint takes the criteria under the name criteria and no format value;
            // the reply is a list of MActiveTaskSummaryInfo entries.
            return Connection.SendGet<IList<MActiveTaskSummaryInfo>>(@"/database/code({database})/activetask/activetaskssummary", new string[] {}, new IMessage[] {}, new[] {@"criteria"}, new IMessage[] {pCriteria});
        }

        public Task<IList<MActiveTaskSummaryInfo>> ComputeActiveTasksSummaryAsync(MActiveTaskSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<IList<MActiveTaskSummaryInfo>>(@"/database/code({database})/activetask/activetaskssummary", new string[] {}, new IMessage[] {}, new[] {@"criteria"}, new IMessage[] {pCriteria});
        }

        public void AcceptTask(MCode pActivetask)
        {
            // Accept, complete and unassign post a null body, so the action is named entirely by
            // the verb segment and the task code in the path.
            Connection.SendPost<object>(@"/database/code({database})/activetask/code({activetask})/accept", new[] {@"activetask"}, new IMessage[] {pActivetask}, null);
        }

        public Task AcceptTaskAsync(MCode pActivetask)
        {
            // The Async forms return the connection's task directly, without await, so this class
            // adds no continuation of its own.
            return Connection.SendPostAsync<object>(@"/database/code({database})/activetask/code({activetask})/accept", new[] {@"activetask"}, new IMessage[] {pActivetask}, null);
        }

        public void CompleteTask(MCode pActivetask)
        {
            Connection.SendPost<object>(@"/database/code({database})/activetask/code({activetask})/complete", new[] {@"activetask"}, new IMessage[] {pActivetask}, null);
        }

        public Task CompleteTaskAsync(MCode pActivetask)
        {
            return Connection.SendPostAsync<object>(@"/database/code({database})/activetask/code({activetask})/complete", new[] {@"activetask"}, new IMessage[] {pActivetask}, null);
        }

        public void ReassignTask(MCode pActivetask, MCode pNewUser)
        {
            // The new user's MCode is the whole POST body; the task being reassigned appears only
            // in the path.
            Connection.SendPost<object>(@"/database/code({database})/activetask/code({activetask})/reassign", new[] {@"activetask"}, new IMessage[] {pActivetask}, pNewUser);
        }

        public Task ReassignTaskAsync(MCode pActivetask, MCode pNewUser)
        {
            return Connection.SendPostAsync<object>(@"/database/code({database})/activetask/code({activetask})/reassign", new[] {@"activetask"}, new IMessage[] {pActivetask}, pNewUser);
        }

        public void UnassignTask(MCode pActivetask)
        {
            Connection.SendPost<object>(@"/database/code({database})/activetask/code({activetask})/unassign", new[] {@"activetask"}, new IMessage[] {pActivetask}, null);
        }

        public Task UnassignTaskAsync(MCode pActivetask)
        {
            return Connection.SendPostAsync<object>(@"/database/code({database})/activetask/code({activetask})/unassign", new[] {@"activetask"}, new IMessage[] {pActivetask}, null);
        }

        public void UpdateTaskData(MCode pActivetask, MWFTask pData)
        {
            // Posts an MWFTask object as the body to the task's updatedata sub-path.
            Connection.SendPost<object>(@"/database/code({database})/activetask/code({activetask})/updatedata", new[] {@"activetask"}, new IMessage[] {pActivetask}, pData);
        }

        public Task UpdateTaskDataAsync(MCode pActivetask, MWFTask pData)
        {
            return Connection.SendPostAsync<object>(@"/database/code({database})/activetask/code({activetask})/updatedata", new[] {@"activetask"}, new IMessage[] {pActivetask}, pData);
        }

        public void CreateSubtask(MCode pActivetask, MTaskCreateData pSubtaskData, MBool pLockParent)
        {
            // The subtask data is the POST body sent to the createsubtask sub-path, and the parent
            // task's code is in the path.
            Connection.SendPost<object>(@"/database/code({database})/activetask/code({activetask})/createsubtask", new[] {@"activetask"}, new IMessage[] {pActivetask}, pSubtaskData);
        }

        public Task CreateSubtaskAsync(MCode pActivetask, MTaskCreateData pSubtaskData, MBool pLockParent)
        {
            return Connection.SendPostAsync<object>(@"/database/code({database})/activetask/code({activetask})/createsubtask", new[] {@"activetask"}, new IMessage[] {pActivetask}, pSubtaskData);
        }

        public void UpdateSubtaskLockState(MCode pActivetask, MCode pSubtaskId, MBool pLockState)
        {
            // Posts pSubtaskId as the body to the updatesubstasklockstate sub-path. That spelling
            // is the route actually sent, so changing it here changes which endpoint is called.
            Connection.SendPost<object>(@"/database/code({database})/activetask/code({activetask})/updatesubstasklockstate", new[] {@"activetask"}, new IMessage[] {pActivetask}, pSubtaskId);
        }

        public Task UpdateSubtaskLockStateAsync(MCode pActivetask, MCode pSubtaskId, MBool pLockState)
        {
            return Connection.SendPostAsync<object>(@"/database/code({database})/activetask/code({activetask})/updatesubstasklockstate", new[] {@"activetask"}, new IMessage[] {pActivetask}, pSubtaskId);
        }
    }
}
