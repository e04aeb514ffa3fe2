/*
 * Wraps the workflow-task endpoints as typed calls that fill a path template and hand it to the
 * shared IConnection, each paired with an Async twin sending the identical request. Task counting
 * and task search share one path and differ only in the "format" query value. Per-user workflow
 * and node lookups go to sub-paths, and a single task is addressed through its code(...) segment.
 * Apart from the connection no state is held, so calls can be made in any order.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using LanvaLio.Connection;
using LanvaLio.Messages;

namespace LanvaLio.Services.API
{
    /// <summary>
    /// Adds no argument checks or reply handling of its own; null input and request failures are
    /// left to the connection.
    /// </summary>
    internal sealed class WorkflowTaskService : IWorkflowTaskService, IService
    {
        public WorkflowTaskService(IConnection pConnection)
        {
            Connection = pConnection;
        }

        public IConnection Connection { get; }

        /// <summary>
        /// CountTasks and SearchTasks send the same criteria to the same path, so a count and its
        /// matching search are built from one criteria object; "count" yields an MInteger and
        /// "info" a list of MWFTask.
        /// </summary>
        public MInteger CountTasks(MWFTaskSearchCriteria pCriteria)
        {
            return Connection.SendGet<MInteger>("/database/code({database})/workflowtask", new String[0], new IMessage[0],
                new String[] { "format", "criteria" },
                new IMessage[] { new MCode("count"), pCriteria });
        }

        public Task<MInteger> CountTasksAsync(MWFTaskSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<MInteger>("/database/code({database})/workflowtask", new String[0], new IMessage[0],
                new String[] { "format", "criteria" },
                new IMessage[] { new MCode("count"), pCriteria });
        }

        public IList<MWFTask> SearchTasks(MWFTaskSearchCriteria pCriteria)
        {
            return Connection.SendGet<IList<MWFTask>>("/database/code({database})/workflowtask", new String[0], new IMessage[0],
                new String[] { "format", "criteria" },
                new IMessage[] { new MCode("info"), pCriteria });
        }

        public Task<IList<MWFTask>> SearchTasksAsync(MWFTaskSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<IList<MWFTask>>("/database/code({database})/workflowtask", new String[0], new IMessage[0],
                new String[] { "format", "criteria" },
                new IMessage[] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// Here the search data goes under "data" rather than "criteria", and "code" asks for
        /// workflow codes; CountWorkflowsHavingTasksForUser sends the same pair with "count" to the
        /// same path.
        /// </summary>
        public IList<MCode> SearchWorkflowsHavingTasksForUser(MWFTaskSearchBaseData pData)
        {
            return Connection.SendGet<IList<MCode>>("/database/code({database})/workflowtask/workflow", new String[0], new IMessage[0],
                new String[] { "format", "data" },
                new IMessage[] { new MCode("code"), pData });
        }

        public Task<IList<MCode>> SearchWorkflowsHavingTasksForUserAsync(MWFTaskSearchBaseData pData)
        {
            return Connection.SendGetAsync<IList<MCode>>("/database/code({database})/workflowtask/workflow", new String[0], new IMessage[0],
                new String[] { "format", "data" },
                new IMessage[] { new MCode("code"), pData });
        }

        public MInteger CountWorkflowsHavingTasksForUser(MWFTaskSearchBaseData pData)
        {
            return Connection.SendGet<MInteger>("/database/code({database})/workflowtask/workflow", new String[0], new IMessage[0],
                new String[] { "format", "data" },
                new IMessage[] { new MCode("count"), pData });
        }

        public Task<MInteger> CountWorkflowsHavingTasksForUserAsync(MWFTaskSearchBaseData pData)
        {
            return Connection.SendGetAsync<MInteger>("/database/code({database})/workflowtask/workflow", new String[0], new IMessage[0],
                new String[] { "format", "data" },
                new IMessage[] { new MCode("count"), pData });
        }

        /// <summary>
        /// Unlike the other searches this sends no "format" value, only "data", and the reply is
        /// read as a list of node codes.
        /// </summary>
        public IList<MCode> SearchNodesHavingTasksForUser(MWFTaskSearchData pData)
        {
            return Connection.SendGet<IList<MCode>>("/database/code({database})/workflowtask/node", new String[0], new IMessage[0],
                new String[] { "data" },
                new IMessage[] { pData });
        }

        public Task<IList<MCode>> SearchNodesHavingTasksForUserAsync(MWFTaskSearchData pData)
        {
            return Connection.SendGetAsync<IList<MCode>>("/database/code({database})/workflowtask/node", new String[0], new IMessage[0],
                new String[] { "data" },
                new IMessage[] { pData });
        }

        /// <summary>
        /// The task code fills {workflowtask}, and the empty query arrays mean no format is chosen,
        /// unlike the graph loads.
        /// </summary>
        public MWFTask LoadTask(MCode pWorkflowtask)
        {
            return Connection.SendGet<MWFTask>("/database/code({database})/workflowtask/code({workflowtask})", new String[] { "workflowtask" }, new IMessage[] { pWorkflowtask }, new String[0], new IMessage[0]);
        }

        public Task<MWFTask> LoadTaskAsync(MCode pWorkflowtask)
        {
            return Connection.SendGetAsync<MWFTask>("/database/code({database})/workflowtask/code({workflowtask})", new String[] { "workflowtask" }, new IMessage[] { pWorkflowtask }, new String[0], new IMessage[0]);
        }

        /// <summary>
        /// Posts the form the caller currently holds as the body to the task's adaptformdefinition
        /// path and reads the reply as an MWFFormDefinition; the task code is bound into the path
        /// as in LoadTask.
        /// </summary>
        public MWFFormDefinition AdaptWorkflowFormDefinition(MCode pWorkflowtask, MWFForm pCurrentForm)
        {
            return Connection.SendPost<MWFFormDefinition>("/database/code({database})/workflowtask/code({workflowtask})/adaptformdefinition", new String[] { "workflowtask" }, new IMessage[] { pWorkflowtask }, pCurrentForm);
        }

        public Task<MWFFormDefinition> AdaptWorkflowFormDefinitionAsync(MCode pWorkflowtask, MWFForm pCurrentForm)
        {
            return Connection.SendPostAsync<MWFFormDefinition>("/database/code({database})/workflowtask/code({workflowtask})/adaptformdefinition", new String[] { "workflowtask" }, new IMessage[] { pWorkflowtask }, pCurrentForm);
        }
    }
}
