/*
 * Drives the task workflow of the current database over HTTP: creating and searching tasks,
 * listing task types for the current user, and moving one task through actions such as accept,
 * progress, reassign, reject, split, diffuse, finish, archive, cancel and transfer. Each method
 * builds one request through the shared connection and either returns the deserialized reply or
 * returns nothing. Per-task calls bind the task code into the {task} placeholder by position in
 * the name and value arrays. No ordering between transitions is checked here, and each call is
 * sent as it is.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using System;
using System.Collections.Generic;

namespace TorroVan.Services.Proprietary
{
    internal sealed class TaskProprietaryService : ITaskService, IService
    {
        public TaskProprietaryService(ConnectionWeb pConnection)
        {
            Connection = pConnection;
        }

        public ConnectionWeb Connection { get; }

        /// <summary>
        /// Posts the whole definition to the collection path and returns the code that the per-task
        /// calls below bind into {task}.
        /// </summary>
        public MCode Create(MTaskCreateData pDefinition)
        {
            return Connection.SendPost<MCode>("/database/code({database})/task", new string[0], new IMessage[0], pDefinition);
        }

        /// <summary>
        /// Returns an MLong, whereas Count below returns an MInteger; the task type code fills
        /// {tasktype} and no criteria are sent.
        /// </summary>
        public MLong CountTasksOfTypeWithOpportunityDate(MCode pTasktype)
        {
            return Connection.SendGet<MLong>("/database/code({database})/task/oftype/code({tasktype})", new string[]{"tasktype"}, new IMessage[]{pTasktype}, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Count, Search and SearchFullInfo share the task collection path and differ only in the
        /// format value count, info or fullinfo, which sets the shape of the reply.
        /// </summary>
        public MInteger Count(MTaskSearchCriteria pCriteria)
        {
            return Connection.SendGet<MInteger>("/database/code({database})/task", new string[0], new IMessage[0], new string[]{"format", "criteria"}, new IMessage[]{new MCode("count"), pCriteria});
        }

        public IList<MTaskInfo> Search(MTaskSearchCriteria pCriteria)
        {
            return Connection.SendGet<IList<MTaskInfo>>("/database/code({database})/task", new string[0], new IMessage[0], new string[]{"format", "criteria"}, new IMessage[]{new MCode("info"), pCriteria});
        }

        public IList<MTaskFullInfo> SearchFullInfo(MTaskSearchCriteria pCriteria)
        {
            return Connection.SendGet<IList<MTaskFullInfo>>("/database/code({database})/task", new string[0], new IMessage[0], new string[]{"format", "criteria"}, new IMessage[]{new MCode("fullinfo"), pCriteria});
        }

        public MTaskInfo Load(MCode pTask)
        {
            return Connection.SendGet<MTaskInfo>("/database/code({database})/task/code({task})", new string[]{"task"}, new IMessage[]{pTask}, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Posts with no path parameter and a null body, so it acts on the database as a whole
        /// rather than on one task.
        /// </summary>
        public void ActivateInopportuneTasks()
        {
            Connection.SendPost<object>("/database/code({database})/task/activateinopportune", new string[0], new IMessage[0], null);
        }

        /// <summary>
        /// No user identifier is sent with the request, only the paging message under the name
        /// paging.
        /// </summary>
        public IList<MCode> SearchTypesOfTaskToDoForCurrentUser(MSearchPaging pPaging)
        {
            return Connection.SendGet<IList<MCode>>("/database/code({database})/task/typestodo", new string[0], new IMessage[0], new string[]{"paging"}, new IMessage[]{pPaging});
        }

        public IList<MCode> SearchTypesOfTaskToMonitorForCurrentUser(MSearchPaging pPaging)
        {
            return Connection.SendGet<IList<MCode>>("/database/code({database})/task/typestomonitor", new string[0], new IMessage[0], new string[]{"paging"}, new IMessage[]{pPaging});
        }

        /// <summary>
        /// Sends criteria without a format entry, unlike Count and Search.
        /// </summary>
        public IList<MTaskSummaryInfo> ComputeTasksSummary(MTaskSummaryCriteria pCriteria)
        {
            return Connection.SendGet<IList<MTaskSummaryInfo>>("/database/code({database})/task/taskssummary", new string[0], new IMessage[0], new string[]{"criteria"}, new IMessage[]{pCriteria});
        }

        /// <summary>
        /// The two basket lookups are GETs that each return a single MCode for the task, one for
        /// the reject path and one for the finish path.
        /// </summary>
        public MCode GetTransferBasketForReject(MCode pTask)
        {
            return Connection.SendGet<MCode>("/database/code({database})/task/code({task})/basketforreject", new string[]{"task"}, new IMessage[]{pTask}, new string[0], new IMessage[0]);
        }

        public MCode GetTransferBasketForFinish(MCode pTask)
        {
            return Connection.SendGet<MCode>("/database/code({database})/task/code({task})/basketforfinish", new string[]{"task"}, new IMessage[]{pTask}, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// From here on, each transition is a POST to task/code({task})/&lt;action&gt; with the
        /// given data message as body; the void methods read the reply as object and drop it.
        /// </summary>
        public void MarkNotify(MCode pTask, MTaskNotificationData pNotificationData)
        {
            Connection.SendPost<object>("/database/code({database})/task/code({task})/marknotify", new string[]{"task"}, new IMessage[]{pTask}, pNotificationData);
        }

        public void Accept(MCode pTask, MTaskData pData)
        {
            Connection.SendPost<object>("/database/code({database})/task/code({task})/accept", new string[]{"task"}, new IMessage[]{pTask}, pData);
        }

        public void Progress(MCode pTask, MTaskData pData)
        {
            Connection.SendPost<object>("/database/code({database})/task/code({task})/progress", new string[]{"task"}, new IMessage[]{pTask}, pData);
        }

        /// <summary>
        /// Reassign, Reject, Finish and Transfer take their own data types, while Accept, Progress,
        /// Unassign, Archive and Cancel all take MTaskData.
        /// </summary>
        public void Reassign(MCode pTask, MTaskReassignData pReassignData)
        {
            Connection.SendPost<object>("/database/code({database})/task/code({task})/reassign", new string[]{"task"}, new IMessage[]{pTask}, pReassignData);
        }

        public void Unassign(MCode pTask, MTaskData pData)
        {
            Connection.SendPost<object>("/database/code({database})/task/code({task})/unassign", new string[]{"task"}, new IMessage[]{pTask}, pData);
        }

        public void Reject(MCode pTask, MTaskMoveData pData)
        {
            Connection.SendPost<object>("/database/code({database})/task/code({task})/reject", new string[]{"task"}, new IMessage[]{pTask}, pData);
        }

        /// <summary>
        /// Split and Diffuse are the only transitions that return a value: a list of codes read
        /// from the reply.
        /// </summary>
        public IList<MCode> Split(MCode pTask, MTaskSplitData pSplitData)
        {
            return Connection.SendPost<IList<MCode>>("/database/code({database})/task/code({task})/split", new string[]{"task"}, new IMessage[]{pTask}, pSplitData);
        }

        public IList<MCode> Diffuse(MCode pTask, MTaskDiffusionData pDiffusionData)
        {
            return Connection.SendPost<IList<MCode>>("/database/code({database})/task/code({task})/diffuse", new string[]{"task"}, new IMessage[]{pTask}, pDiffusionData);
        }

        public void Finish(MCode pTask, MTaskMoveData pData)
        {
            Connection.SendPost<object>("/database/code({database})/task/code({task})/finish", new string[]{"task"}, new IMessage[]{pTask}, pData);
        }

        public void Archive(MCode pTask, MTaskData pData)
        {
            Connection.SendPost<object>("/database/code({database})/task/code({task})/archive", new string[]{"task"}, new IMessage[]{pTask}, pData);
        }

        public void Cancel(MCode pTask, MTaskData pData)
        {
            Connection.SendPost<object>("/database/code({database})/task/code({task})/cancel", new string[]{"task"}, new IMessage[]{pTask}, pData);
        }

        public void Transfer(MCode pTask, MTaskMoveData pData)
        {
            Connection.SendPost<object>("/database/code({database})/task/code({task})/transfer", new string[]{"task"}, new IMessage[]{pTask}, pData);
        }

        /// <summary>
        /// Delete uses HTTP DELETE on the item path with no body.
        /// </summary>
        public void Delete(MCode pTask)
        {
            Connection.SendDelete<object>("/database/code({database})/task/code({task})", new string[]{"task"}, new IMessage[]{pTask});
        }
    }
}
