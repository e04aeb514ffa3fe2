/*
 * Wraps the task endpoints of a remote database API as typed calls. Each method builds a route
 * under /database/code({database})/task, puts any route and query values into arrays, and hands
 * the request to the injected connection. It then returns whatever the connection yields, typed by
 * the generic argument. Reads go through SendGet with route and query arrays, state changes
 * through SendPost with one body message, and removal through SendDelete. Every blocking method
 * has an Async twin that sends the identical request, so a change to one route string or array
 * must be copied to its twin. The class holds no state beyond the connection.
 */
namespace LanvaLio.Services.API;

using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using LanvaLio.Messages;

/// <summary>
/// Apart from the read-only Connection there are no fields, so one instance can serve any number of
/// calls; how concurrent calls behave rests on the connection, not on this class.
/// </summary>
internal sealed class TaskService : ITaskService, IService
{
    /// <summary>
    /// The connection is stored as given, without a null check, so a null argument only shows up
    /// when the first method dereferences Connection.
    /// </summary>
    public TaskService(LanvaLio.Connection.IConnection pConnection)
    {
        Connection = pConnection;
    }

    public LanvaLio.Connection.IConnection Connection { get; }

    /// <summary>
    /// Only {database} appears in the path, so both route arrays are empty and the definition
    /// travels alone as the request body; the MCode the connection yields is returned unchanged.
    /// </summary>
    public MCode Create(MTaskCreateData pDefinition)
    {
        // The {database} placeholder is never named in any array this class passes, so its value
        // is not supplied by these methods.
        return Connection.SendPost<MCode>("/database/code({database})/task", new string[] { }, new IMessage[] { }, pDefinition);
    }

    public Task<MCode> CreateAsync(MTaskCreateData pDefinition)
    {
        return Connection.SendPostAsync<MCode>("/database/code({database})/task", new string[] { }, new IMessage[] { }, pDefinition);
    }

    /// <summary>
    /// The task type code fills {tasktype} and no query parameters are sent, so the two trailing
    /// arrays are empty; the count comes back as MLong, whereas Count below expects MInteger.
    /// </summary>
    public MLong CountTasksOfTypeWithOpportunityDate(MCode pTasktype)
    {
        return Connection.SendGet<MLong>("/database/code({database})/task/oftype/code({tasktype})", new[] { "tasktype" }, new IMessage[] { pTasktype }, new string[] { }, new IMessage[] { });
    }

    public Task<MLong> CountTasksOfTypeWithOpportunityDateAsync(MCode pTasktype)
    {
        return Connection.SendGetAsync<MLong>("/database/code({database})/task/oftype/code({tasktype})", new[] { "tasktype" }, new IMessage[] { pTasktype }, new string[] { }, new IMessage[] { });
    }

    /// <summary>
    /// Count, Search and SearchFullInfo hit the same path with the same criteria; only the format
    /// value ("count", "info" or "fullinfo") and the generic return type differ, so each format
    /// string must stay matched to its return type.
    /// </summary>
    public MInteger Count(MTaskSearchCriteria pCriteria)
    {
        // Query names and values are paired by index: "format" goes with the new MCode and
        // "criteria" with pCriteria, so reordering one array without the other swaps their roles.
        return Connection.SendGet<MInteger>("/database/code({database})/task", new string[] { }, new IMessage[] { }, new[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
    }

    public Task<MInteger> CountAsync(MTaskSearchCriteria pCriteria)
    {
        return Connection.SendGetAsync<MInteger>("/database/code({database})/task", new string[] { }, new IMessage[] { }, new[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
    }

    public IList<MTaskInfo> Search(MTaskSearchCriteria pCriteria)
    {
        return Connection.SendGet<IList<MTaskInfo>>("/database/code({database})/task", new string[] { }, new IMessage[] { }, new[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
    }

    public Task<IList<MTaskInfo>> SearchAsync(MTaskSearchCriteria pCriteria)
    {
        return Connection.SendGetAsync<IList<MTaskInfo>>("/database/code({database})/task", new string[] { }, new IMessage[] { }, new[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
    }

    public IList<MTaskFullInfo> SearchFullInfo(MTaskSearchCriteria pCriteria)
    {
        return Connection.SendGet<IList<MTaskFullInfo>>("/database/code({database})/task", new string[] { }, new IMessage[] { }, new[] { "format", "criteria" }, new IMessage[] { new MCode("fullinfo"), pCriteria });
    }

    public Task<IList<MTaskFullInfo>> SearchFullInfoAsync(MTaskSearchCriteria pCriteria)
    {
        return Connection.SendGetAsync<IList<MTaskFullInfo>>("/database/code({database})/task", new string[] { }, new IMessage[] { }, new[] { "format", "criteria" }, new IMessage[] { new MCode("fullinfo"), pCriteria });
    }

    /// <summary>
    /// Load and Delete share the route /task/code({task}); only the verb chosen by SendGet or
    /// SendDelete tells the two requests apart.
    /// </summary>
    public MTaskInfo Load(MCode pTask)
    {
        // "task" at index 0 of the names array pairs with pTask at index 0 of the values array to
        // fill {task}.
        return Connection.SendGet<MTaskInfo>("/database/code({database})/task/code({task})", new[] { "task" }, new IMessage[] { pTask }, new string[] { }, new IMessage[] { });
    }

    public Task<MTaskInfo> LoadAsync(MCode pTask)
    {
        return Connection.SendGetAsync<MTaskInfo>("/database/code({database})/task/code({task})", new[] { "task" }, new IMessage[] { pTask }, new string[] { }, new IMessage[] { });
    }

    /// <summary>
    /// No route values and a null body are sent, and the object result is discarded, so the caller
    /// learns nothing beyond the call having returned.
    /// </summary>
    public void ActivateInopportuneTasks()
    {
        Connection.SendPost<object>("/database/code({database})/task/activateinopportune", new string[] { }, new IMessage[] { }, null);
    }

    public Task ActivateInopportuneTasksAsync()
    {
        // The Task<object> from SendPostAsync is returned as a plain Task, so callers can await
        // completion but cannot read the result.
        return Connection.SendPostAsync<object>("/database/code({database})/task/activateinopportune", new string[] { }, new IMessage[] { }, null);
    }

    /// <summary>
    /// Paging is the only query parameter, under the name "paging"; this and the monitor variant
    /// below differ only in the final path segment, typestodo versus typestomonitor.
    /// </summary>
    public IList<MCode> SearchTypesOfTaskToDoForCurrentUser(MSearchPaging pPaging)
    {
        return Connection.SendGet<IList<MCode>>("/database/code({database})/task/typestodo", new string[] { }, new IMessage[] { }, new[] { "paging" }, new IMessage[] { pPaging });
    }

    public Task<IList<MCode>> SearchTypesOfTaskToDoForCurrentUserAsync(MSearchPaging pPaging)
    {
        return Connection.SendGetAsync<IList<MCode>>("/database/code({database})/task/typestodo", new string[] { }, new IMessage[] { }, new[] { "paging" }, new IMessage[] { pPaging });
    }

    public IList<MCode> SearchTypesOfTaskToMonitorForCurrentUser(MSearchPaging pPaging)
    {
        return Connection.SendGet<IList<MCode>>("/database/code({database})/task/typestomonitor", new string[] { }, new IMessage[] { }, new[] { "paging" }, new IMessage[] { pPaging });
    }

    public Task<IList<MCode>> SearchTypesOfTaskToMonitorForCurrentUserAsync(MSearchPaging pPaging)
    {
        return Connection.SendGetAsync<IList<MCode>>("/database/code({database})/task/typestomonitor", new string[] { }, new IMessage[] { }, new[] { "paging" }, new IMessage[] { pPaging });
    }

    /// <summary>
    /// Unlike the search methods, the criteria go to the taskssummary sub-route with no format
    /// value.
    /// </summary>
    public IList<MTaskSummaryInfo> ComputeTasksSummary(MTaskSummaryCriteria pCriteria)
    {
        return Connection.SendGet<IList<MTaskSummaryInfo>>("/database/code({database})/task/taskssummary", new string[] { }, new IMessage[] { }, new[] { "criteria" }, new IMessage[] { pCriteria });
    }

    public Task<IList<MTaskSummaryInfo>> ComputeTasksSummaryAsync(MTaskSummaryCriteria pCriteria)
    {
        return Connection.SendGetAsync<IList<MTaskSummaryInfo>>("/database/code({database})/task/taskssummary", new string[] { }, new IMessage[] { }, new[] { "criteria" }, new IMessage[] { pCriteria });
    }

    /// <summary>
    /// Both basket lookups are GETs on a sub-route of one task and return a single MCode; the
    /// reject and finish variants differ only in the last segment, basketforreject versus
    /// basketforfinish.
    /// </summary>
    public MCode GetTransferBasketForReject(MCode pTask)
    {
        return Connection.SendGet<MCode>("/database/code({database})/task/code({task})/basketforreject", new[] { "task" }, new IMessage[] { pTask }, new string[] { }, new IMessage[] { });
    }

    public Task<MCode> GetTransferBasketForRejectAsync(MCode pTask)
    {
        return Connection.SendGetAsync<MCode>("/database/code({database})/task/code({task})/basketforreject", new[] { "task" }, new IMessage[] { pTask }, new string[] { }, new IMessage[] { });
    }

    public MCode GetTransferBasketForFinish(MCode pTask)
    {
        return Connection.SendGet<MCode>("/database/code({database})/task/code({task})/basketforfinish", new[] { "task" }, new IMessage[] { pTask }, new string[] { }, new IMessage[] { });
    }

    public Task<MCode> GetTransferBasketForFinishAsync(MCode pTask)
    {
        return Connection.SendGetAsync<MCode>("/database/code({database})/task/code({task})/basketforfinish", new[] { "task" }, new IMessage[] { pTask }, new string[] { }, new IMessage[] { });
    }

    /// <summary>
    /// From here to Transfer, each per-task action POSTs to /task/code({task}) plus an action
    /// segment, carrying the task code in the path and the action data as the body; the void
    /// methods discard the response.
    /// </summary>
    public void MarkNotify(MCode pTask, MTaskNotificationData pNotificationData)
    {
        Connection.SendPost<object>("/database/code({database})/task/code({task})/marknotify", new[] { "task" }, new IMessage[] { pTask }, pNotificationData);
    }

    public Task MarkNotifyAsync(MCode pTask, MTaskNotificationData pNotificationData)
    {
        return Connection.SendPostAsync<object>("/database/code({database})/task/code({task})/marknotify", new[] { "task" }, new IMessage[] { pTask }, pNotificationData);
    }

    /// <summary>
    /// Accept, Progress, Unassign, Archive and Cancel take MTaskData, while Reject, Finish and
    /// Transfer take MTaskMoveData; apart from the action segment, the body type is the only thing
    /// that sets these requests apart.
    /// </summary>
    public void Accept(MCode pTask, MTaskData pData)
    {
        Connection.SendPost<object>("/database/code({database})/task/code({task})/accept", new[] { "task" }, new IMessage[] { pTask }, pData);
    }

    public Task AcceptAsync(MCode pTask, MTaskData pData)
    {
        return Connection.SendPostAsync<object>("/database/code({database})/task/code({task})/accept", new[] { "task" }, new IMessage[] { pTask }, pData);
    }

    public void Progress(MCode pTask, MTaskData pData)
    {
        Connection.SendPost<object>("/database/code({database})/task/code({task})/progress", new[] { "task" }, new IMessage[] { pTask }, pData);
    }

    public Task ProgressAsync(MCode pTask, MTaskData pData)
    {
        return Connection.SendPostAsync<object>("/database/code({database})/task/code({task})/progress", new[] { "task" }, new IMessage[] { pTask }, pData);
    }

    /// <summary>
    /// Reassign alone sends MTaskReassignData as its body.
    /// </summary>
    public void Reassign(MCode pTask, MTaskReassignData pReassignData)
    {
        Connection.SendPost<object>("/database/code({database})/task/code({task})/reassign", new[] { "task" }, new IMessage[] { pTask }, pReassignData);
    }

    public Task ReassignAsync(MCode pTask, MTaskReassignData pReassignData)
    {
        return Connection.SendPostAsync<object>("/database/code({database})/task/code({task})/reassign", new[] { "task" }, new IMessage[] { pTask }, pReassignData);
    }

    public void Unassign(MCode pTask, MTaskData pData)
    {
        Connection.SendPost<object>("/database/code({database})/task/code({task})/unassign", new[] { "task" }, new IMessage[] { pTask }, pData);
    }

    public Task UnassignAsync(MCode pTask, MTaskData pData)
    {
        return Connection.SendPostAsync<object>("/database/code({database})/task/code({task})/unassign", new[] { "task" }, new IMessage[] { pTask }, pData);
    }

    public void Reject(MCode pTask, MTaskMoveData pData)
    {
        Connection.SendPost<object>("/database/code({database})/task/code({task})/reject", new[] { "task" }, new IMessage[] { pTask }, pData);
    }

    public Task RejectAsync(MCode pTask, MTaskMoveData pData)
    {
        return Connection.SendPostAsync<object>("/database/code({database})/task/code({task})/reject", new[] { "task" }, new IMessage[] { pTask }, pData);
    }


    /// <summary>
    /// Among the per-task POST actions, Split and Diffuse alone read the response, expecting a list
    /// of task codes back from the connection.
    /// </summary>
    public IList<MCode> Split(MCode pTask, MTaskSplitData pSplitData)
    {
        return Connection.SendPost<IList<MCode>>("/database/code({database})/task/code({task})/split", new[] { "task" }, new IMessage[] { pTask }, pSplitData);
    }

    public Task<IList<MCode>> SplitAsync(MCode pTask, MTaskSplitData pSplitData)
    {
        return Connection.SendPostAsync<IList<MCode>>("/database/code({database})/task/code({task})/split", new[] { "task" }, new IMessage[] { pTask }, pSplitData);
    }

    /// <summary>
    /// Same request shape as Split, but with the diffuse segment and an MTaskDiffusionData body.
    /// </summary>
    public IList<MCode> Diffuse(MCode pTask, MTaskDiffusionData pDiffusionData)
    {
        return Connection.SendPost<IList<MCode>>("/database/code({database})/task/code({task})/diffuse", new[] { "task" }, new IMessage[] { pTask }, pDiffusionData);
    }

    public Task<IList<MCode>> DiffuseAsync(MCode pTask, MTaskDiffusionData pDiffusionData)
    {
        return Connection.SendPostAsync<IList<MCode>>("/database/code({database})/task/code({task})/diffuse", new[] { "task" }, new IMessage[] { pTask }, pDiffusionData);
    }


    public void Finish(MCode pTask, MTaskMoveData pData)
    {
        Connection.SendPost<object>("/database/code({database})/task/code({task})/finish", new[] { "task" }, new IMessage[] { pTask }, pData);
    }

    public Task FinishAsync(MCode pTask, MTaskMoveData pData)
    {
        return Connection.SendPostAsync<object>("/database/code({database})/task/code({task})/finish", new[] { "task" }, new IMessage[] { pTask }, pData);
    }

    public void Archive(MCode pTask, MTaskData pData)
    {
        Connection.SendPost<object>("/database/code({database})/task/code({task})/archive", new[] { "task" }, new IMessage[] { pTask }, pData);
    }

    public Task ArchiveAsync(MCode pTask, MTaskData pData)
    {
        return Connection.SendPostAsync<object>("/database/code({database})/task/code({task})/archive", new[] { "task" }, new IMessage[] { pTask }, pData);
    }

    public void Cancel(MCode pTask, MTaskData pData)
    {
        Connection.SendPost<object>("/database/code({database})/task/code({task})/cancel", new[] { "task" }, new IMessage[] { pTask }, pData);
    }

    public Task CancelAsync(MCode pTask, MTaskData pData)
    {
        return Connection.SendPostAsync<object>("/database/code({database})/task/code({task})/cancel", new[] { "task" }, new IMessage[] { pTask }, pData);
    }

    public void Transfer(MCode pTask, MTaskMoveData pData)
    {
        Connection.SendPost<object>("/database/code({database})/task/code({task})/transfer", new[] { "task" }, new IMessage[] { pTask }, pData);
    }

    public Task TransferAsync(MCode pTask, MTaskMoveData pData)
    {
        return Connection.SendPostAsync<object>("/database/code({database})/task/code({task})/transfer", new[] { "task" }, new IMessage[] { pTask }, pData);
    }

    /// <summary>
    /// No body or query is sent, only the task code for {task}; the object result is discarded.
    /// </summary>
    public void Delete(MCode pTask)
    {
        Connection.SendDelete<object>("/database/code({database})/task/code({task})", new[] { "task" }, new IMessage[] { pTask });
    }

    public Task DeleteAsync(MCode pTask)
    {
        return Connection.SendDeleteAsync<object>("/database/code({database})/task/code({task})", new[] { "task" }, new IMessage[] { pTask });
    }
}
