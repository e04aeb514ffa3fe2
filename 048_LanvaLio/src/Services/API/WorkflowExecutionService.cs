using System;
using System.Collections.Generic;
using LanvaLio;
using LanvaLio.Connection;
using LanvaLio.Messages;
using System.Threading.Tasks;

namespace LanvaLio.Services.API
{
    /// <summary>
    /// Service wrapper for task workflowexecution.
    /// </summary>
    internal sealed class WorkflowExecutionService : IWorkflowExecutionService
    {
        /// <summary>The connection.</summary>
        public LanvaLio.Connection.IConnection Connection { get; }

        /// <summary>
        /// Konstruktor der Klasse.
        /// Erzeugt eine Instanz des Services für Tasks vom Typ workflowexecution.
        /// </summary>
        /// <param name="pConnection">Verbindungsobjekt.</param>
        public WorkflowExecutionService(LanvaLio.Connection.IConnection pConnection)
        {
            // The connection is stored as given. Every execution call below sends its request
            // through it.
            this.Connection = pConnection;
        }

        /// <summary>
        /// Start execution of a workflow.
        /// </summary>
        /// <param name="pWorkflow">Id of workflow to start.</param>
        /// <returns>Id of the started workflow execution.</returns>
        public MCode StartExecution(MCode pWorkflow)
        {
            // The workflow id is the whole POST body. The id of the new execution comes back in
            // the reply.
            return this.Connection.SendPost<MCode>("/database/code({database})/workflowexecution", new string[0], new IMessage[0], pWorkflow);
        }

        /// <summary>
        /// Start execution of a workflow.
        /// </summary>
        /// <param name="pWorkflow">Id of workflow to start.</param>
        /// <returns>Id of the started workflow execution.</returns>
        public async Task<MCode> StartExecutionAsync(MCode pWorkflow)
        {
            // This is the same request as StartExecution. Keep the path and body identical.
            return await this.Connection.SendPostAsync<MCode>("/database/code({database})/workflowexecution", new string[0], new IMessage[0], pWorkflow);
        }

        /// <summary>
        /// Get number of matching workflows.
        /// </summary>
        /// <param name="pCriteria">Search criteria.</param>
        /// <returns>Number of matching workflow executions.</returns>
        public MInteger CountExecutions(MWFExecutionSearchCriteria pCriteria)
        {
            // Every search and count here uses the same path and differs only in "format". The
            // values are count, id, shortinfo and info, and each must pair with its matching
            // result type. Here "count" pairs with MInteger.
            return this.Connection.SendGet<MInteger>("/database/code({database})/workflowexecution", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Get number of matching workflows.
        /// </summary>
        /// <param name="pCriteria">Search criteria.</param>
        /// <returns>Number of matching workflow executions.</returns>
        public async Task<MInteger> CountExecutionsAsync(MWFExecutionSearchCriteria pCriteria)
        {
            // This is the same request as CountExecutions. "count" must stay paired with MInteger.
            return await this.Connection.SendGetAsync<MInteger>("/database/code({database})/workflowexecution", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Get list of ids of matching workflows.
        /// </summary>
        /// <param name="pCriteria">Search criteria.</param>
        /// <returns>Ids of matching workflow executions.</returns>
        public IList<MCode> SearchExecutionId(MWFExecutionSearchCriteria pCriteria)
        {
            // Here "id" returns only ids, so the reply is read as a list of MCode.
            return this.Connection.SendGet<IList<MCode>>("/database/code({database})/workflowexecution", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("id"), pCriteria });
        }

        /// <summary>
        /// Get list of ids of matching workflows.
        /// </summary>
        /// <param name="pCriteria">Search criteria.</param>
        /// <returns>Ids of matching workflow executions.</returns>
        public async Task<IList<MCode>> SearchExecutionIdAsync(MWFExecutionSearchCriteria pCriteria)
        {
            // This is the same request as SearchExecutionId. "id" pairs with IList<MCode>.
            return await this.Connection.SendGetAsync<IList<MCode>>("/database/code({database})/workflowexecution", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("id"), pCriteria });
        }

        /// <summary>
        /// Get list of matching workflows (short information) .
        /// </summary>
        /// <param name="pCriteria">Search criteria.</param>
        /// <returns>Short information of matching workflow executions.</returns>
        public IList<MWFExecutionShortInfo> SearchExecutionShortInfo(MWFExecutionSearchCriteria pCriteria)
        {
            // Here "shortinfo" returns reduced records, so the reply is read as
            // MWFExecutionShortInfo items.
            return this.Connection.SendGet<IList<MWFExecutionShortInfo>>("/database/code({database})/workflowexecution", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("shortinfo"), pCriteria });
        }

        /// <summary>
        /// Get list of matching workflows (short information) .
        /// </summary>
        /// <param name="pCriteria">Search criteria.</param>
        /// <returns>Short information of matching workflow executions.</returns>
        public async Task<IList<MWFExecutionShortInfo>> SearchExecutionShortInfoAsync(MWFExecutionSearchCriteria pCriteria)
        {
            // This is the same request as SearchExecutionShortInfo. The format value and the
            // element type must change together.
            return await this.Connection.SendGetAsync<IList<MWFExecutionShortInfo>>("/database/code({database})/workflowexecution", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("shortinfo"), pCriteria });
        }

        /// <summary>
        /// Get list of matching workflows (detailed information).
        /// </summary>
        /// <param name="pCriteria">Search criteria.</param>
        /// <returns>Detailed information of matching workflow executions.</returns>
        public IList<MWFExecution> SearchExecutionInfo(MWFExecutionSearchCriteria pCriteria)
        {
            // Here "info" returns full records, so the reply is read as MWFExecution items. This
            // is the largest reply of the four formats.
            return this.Connection.SendGet<IList<MWFExecution>>("/database/code({database})/workflowexecution", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// Get list of matching workflows (detailed information).
        /// </summary>
        /// <param name="pCriteria">Search criteria.</param>
        /// <returns>Detailed information of matching workflow executions.</returns>
        public async Task<IList<MWFExecution>> SearchExecutionInfoAsync(MWFExecutionSearchCriteria pCriteria)
        {
            // This is the same request as SearchExecutionInfo. "info" pairs with
            // IList<MWFExecution>.
            return await this.Connection.SendGetAsync<IList<MWFExecution>>("/database/code({database})/workflowexecution", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// Start the execution of the initial version of a workflow for a given object.
        /// </summary>
        /// <param name="pData">
        /// Data for object to be used with the workflow.
        /// </param>
        /// <returns>Id of the started workflow execution.</returns>
        public MCode StartExecutionForObject(MWFStartExecutionData pData)
        {
            // This uses the "/start" sub-path with a structured body, unlike StartExecution, which
            // posts only a workflow id.
            return this.Connection.SendPost<MCode>("/database/code({database})/workflowexecution/start", new string[0], new IMessage[0], pData);
        }

        /// <summary>
        /// Start the execution of the initial version of a workflow for a given object.
        /// </summary>
        /// <param name="pData">
        /// Data for object to be used with the workflow.
        /// </param>
        /// <returns>Id of the started workflow execution.</returns>
        public async Task<MCode> StartExecutionForObjectAsync(MWFStartExecutionData pData)
        {
            // This is the same request as StartExecutionForObject. Keep the path and body
            // identical.
            return await this.Connection.SendPostAsync<MCode>("/database/code({database})/workflowexecution/start", new string[0], new IMessage[0], pData);
        }

        /// <summary>
        /// Get list of workflows started by current user.
        /// </summary>
        /// <param name="pData">
        /// Data used for workflow search including use of user filter.
        /// </param>
        /// <returns>Ids of the matching workflows.</returns>
        public IList<MCode> SearchWorkflowStartedByCurrentUser(MWFSearchBaseData pData)
        {
            // This search is a POST with the filter in the body, unlike the GET searches above,
            // which send their criteria as a query parameter.
            return this.Connection.SendPost<IList<MCode>>("/database/code({database})/workflowexecution/workflows", new string[0], new IMessage[0], pData);
        }

        /// <summary>
        /// Get list of workflows started by current user.
        /// </summary>
        /// <param name="pData">
        /// Data used for workflow search including use of user filter.
        /// </param>
        /// <returns>Ids of the matching workflows.</returns>
        public async Task<IList<MCode>> SearchWorkflowStartedByCurrentUserAsync(MWFSearchBaseData pData)
        {
            // This is the same request as SearchWorkflowStartedByCurrentUser. Keep it as a POST
            // with a body.
            return await this.Connection.SendPostAsync<IList<MCode>>("/database/code({database})/workflowexecution/workflows", new string[0], new IMessage[0], pData);
        }

        /// <summary>
        /// Get short information of execution of a workflow (short info).
        /// </summary>
        /// <param name="pWorkflowexecution">Id of workflow execution.</param>
        /// <returns>Short information of the workflow execution.</returns>
        public MWFExecutionShortInfo LoadExecutionShortInfo(MCode pWorkflowexecution)
        {
            // A single execution is loaded by id, and "format" picks the shape of the reply. Here
            // "shortinfo" pairs with MWFExecutionShortInfo.
            return this.Connection.SendGet<MWFExecutionShortInfo>("/database/code({database})/workflowexecution/code({workflowexecution})", new string[] { "workflowexecution" }, new IMessage[] { pWorkflowexecution }, new string[] { "format" }, new IMessage[] { new MCode("shortinfo") });
        }

        /// <summary>
        /// Get short information of execution of a workflow (short info).
        /// </summary>
        /// <param name="pWorkflowexecution">Id of workflow execution.</param>
        /// <returns>Short information of the workflow execution.</returns>
        public async Task<MWFExecutionShortInfo> LoadExecutionShortInfoAsync(MCode pWorkflowexecution)
        {
            // This is the same request as LoadExecutionShortInfo. The format value and the result
            // type must stay paired.
            return await this.Connection.SendGetAsync<MWFExecutionShortInfo>("/database/code({database})/workflowexecution/code({workflowexecution})", new string[] { "workflowexecution" }, new IMessage[] { pWorkflowexecution }, new string[] { "format" }, new IMessage[] { new MCode("shortinfo") });
        }

        /// <summary>
        /// Get information of execution of a workflow.
        /// </summary>
        /// <param name="pWorkflowexecution">Id of workflow execution.</param>
        /// <returns>Information of the workflow execution.</returns>
        public MWFExecution LoadExecution(MCode pWorkflowexecution)
        {
            // This uses the same path as LoadExecutionShortInfo. Only "info" differs, and it pairs
            // with the full MWFExecution.
            return this.Connection.SendGet<MWFExecution>("/database/code({database})/workflowexecution/code({workflowexecution})", new string[] { "workflowexecution" }, new IMessage[] { pWorkflowexecution }, new string[] { "format" }, new IMessage[] { new MCode("info") });
        }

        /// <summary>
        /// Get information of execution of a workflow.
        /// </summary>
        /// <param name="pWorkflowexecution">Id of workflow execution.</param>
        /// <returns>Information of the workflow execution.</returns>
        public async Task<MWFExecution> LoadExecutionAsync(MCode pWorkflowexecution)
        {
            // This is the same request as LoadExecution. "info" pairs with MWFExecution.
            return await this.Connection.SendGetAsync<MWFExecution>("/database/code({database})/workflowexecution/code({workflowexecution})", new string[] { "workflowexecution" }, new IMessage[] { pWorkflowexecution }, new string[] { "format" }, new IMessage[] { new MCode("info") });
        }

        /// <summary>
        /// Retry workflow execution after a fatal error occurred.
        /// </summary>
        /// <param name="pWorkflowexecution">Id of workflow execution.</param>
        public void RetryExecution(MCode pWorkflowexecution)
        {
            // The reply is read as Object and dropped. The caller sees only exceptions raised by
            // the connection.
            this.Connection.SendGet<Object>("/database/code({database})/workflowexecution/retry({workflowexecution})", new string[] { "workflowexecution" }, new IMessage[] { pWorkflowexecution }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Retry workflow execution after a fatal error occurred.
        /// </summary>
        /// <param name="pWorkflowexecution">Id of workflow execution.</param>
        public Task RetryExecutionAsync(MCode pWorkflowexecution)
        {
            // The task is returned without being awaited, so any request error appears when the
            // caller awaits it.
            return this.Connection.SendGetAsync<Object>("/database/code({database})/workflowexecution/retry({workflowexecution})", new string[] { "workflowexecution" }, new IMessage[] { pWorkflowexecution }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Update form used by (current) task of a workflow execution.
        /// </summary>
        /// <param name="pWorkflowexecution">Id of workflow execution.</param>
        /// <param name="pData">Form Data.</param>
        public void UpdateForm(MCode pWorkflowexecution, MWFForm pData)
        {
            // The form data is the POST body and the execution id fills {workflowexecution}. The
            // reply is dropped.
            this.Connection.SendPost<Object>("/database/code({database})/workflowexecution/code({workflowexecution})/updateform", new string[] { "workflowexecution" }, new IMessage[] { pWorkflowexecution }, pData);
        }

        /// <summary>
        /// Update form used by (current) task of a workflow execution.
        /// </summary>
        /// <param name="pWorkflowexecution">Id of workflow execution.</param>
        /// <param name="pData">Form Data.</param>
        public Task UpdateFormAsync(MCode pWorkflowexecution, MWFForm pData)
        {
            // This is the same request as UpdateForm. The task is returned unawaited.
            return this.Connection.SendPostAsync<Object>("/database/code({database})/workflowexecution/code({workflowexecution})/updateform", new string[] { "workflowexecution" }, new IMessage[] { pWorkflowexecution }, pData);
        }

        /// <summary>
        /// Cancel a running/ waiting workflow and detach object.
        /// </summary>
        /// <param name="pWorkflowexecution">Id of workflow execution.</param>
        public void CancelExecution(MCode pWorkflowexecution)
        {
            // The body is null because the path alone names the action and the execution. The
            // reply is dropped.
            this.Connection.SendPost<Object>("/database/code({database})/workflowexecution/code({workflowexecution})/cancel", new string[] { "workflowexecution" }, new IMessage[] { pWorkflowexecution }, null);
        }

        /// <summary>
        /// Cancel a running/ waiting workflow and detach object.
        /// </summary>
        /// <param name="pWorkflowexecution">Id of workflow execution.</param>
        public Task CancelExecutionAsync(MCode pWorkflowexecution)
        {
            // This is the same request as CancelExecution, with a null body. The task is returned
            // unawaited.
            return this.Connection.SendPostAsync<Object>("/database/code({database})/workflowexecution/code({workflowexecution})/cancel", new string[] { "workflowexecution" }, new IMessage[] { pWorkflowexecution }, null);
        }

        /// <summary>
        /// Detach object from workflow execution.
        /// </summary>
        /// <param name="pWorkflowexecution">Id of workflow execution.</param>
        public void DetachObjectFromExecution(MCode pWorkflowexecution)
        {
            // The body is null because the action is given by the "/detachobject" path. The reply
            // is dropped.
            this.Connection.SendPost<Object>("/database/code({database})/workflowexecution/code({workflowexecution})/detachobject", new string[] { "workflowexecution" }, new IMessage[] { pWorkflowexecution }, null);
        }

        /// <summary>
        /// Detach object from workflow execution.
        /// </summary>
        /// <param name="pWorkflowexecution">Id of workflow execution.</param>
        public Task DetachObjectFromExecutionAsync(MCode pWorkflowexecution)
        {
            // This is the same request as DetachObjectFromExecution. The task is returned
            // unawaited.
            return this.Connection.SendPostAsync<Object>("/database/code({database})/workflowexecution/code({workflowexecution})/detachobject", new string[] { "workflowexecution" }, new IMessage[] { pWorkflowexecution }, null);
        }

        /// <summary>
        /// Attach workflow execution to object.
        /// </summary>
        /// <param name="pWorkflowexecution">Id of workflow execution.</param>
        /// <param name="pObjectId">Id of object to be attached.</param>
        public void AttachObjectToExecution(MCode pWorkflowexecution, MCode pObjectId)
        {
            this.Connection.SendPost<Object>("/database/code({database})/workflowexecution/code({workflowexecution})/attachobject/code({objectId})", new string[] { "workflowexecution", "objectId" }, new IMessage[] { pWorkflowexecution, pObjectId }, null);
        }

        /// <summary>
        /// Attach workflow execution to object.
        /// </summary>
        /// <param name="pWorkflowexecution">Id of workflow execution.</param>
        /// <param name="pObjectId">Id of object to be attached.</param>
        public Task AttachObjectToExecutionAsync(MCode pWorkflowexecution, MCode pObjectId)
        {
            return this.Connection.SendPostAsync<Object>("/database/code({database})/workflowexecution/code({workflowexecution})/attachobject/code({objectId})", new string[] { "workflowexecution", "objectId" }, new IMessage[] { pWorkflowexecution, pObjectId }, null);
        }

        /// <summary>
        /// Delete execution of a workflow after completion or cancellation.
        /// Only allowed for administrators.
        /// </summary>
        /// <param name="pWorkflowexecution">Id of workflow execution.</param>
        public void DeleteExecution(MCode pWorkflowexecution)
        {
            // A DELETE takes no query arrays, only the path placeholders. The reply is dropped.
            this.Connection.SendDelete<Object>("/database/code({database})/workflowexecution/code({workflowexecution})", new string[] { "workflowexecution" }, new IMessage[] { pWorkflowexecution });
        }

        /// <summary>
        /// Delete execution of a workflow after completion or cancellation.
        /// Only allowed for administrators.
        /// </summary>
        /// <param name="pWorkflowexecution">Id of workflow execution.</param>
        public Task DeleteExecutionAsync(MCode pWorkflowexecution)
        {
            // This is the same request as DeleteExecution. The task is returned unawaited.
            return this.Connection.SendDeleteAsync<Object>("/database/code({database})/workflowexecution/code({workflowexecution})", new string[] { "workflowexecution" }, new IMessage[] { pWorkflowexecution });
        }

        /// <summary>
        /// Delete all information about a workflow execution (only support).
        /// Only allowed for administrators.
        /// </summary>
        /// <param name="pWorkflowexecution">Id of workflow execution.</param>
        public void ForceDeleteExecution(MCode pWorkflowexecution)
        {
            // The "/force" sub-path is the only difference from DeleteExecution. Keep the two
            // paths apart, because this one removes all information about the execution.
            this.Connection.SendDelete<Object>("/database/code({database})/workflowexecution/code({workflowexecution})/force", new string[] { "workflowexecution" }, new IMessage[] { pWorkflowexecution });
        }

        /// <summary>
        /// Delete all information about a workflow execution (only support).
        /// Only allowed for administrators.
        /// </summary>
        /// <param name="pWorkflowexecution">Id of workflow execution.</param>
        public Task ForceDeleteExecutionAsync(MCode pWorkflowexecution)
        {
            // This is the same request as ForceDeleteExecution. The task is returned unawaited.
            return this.Connection.SendDeleteAsync<Object>("/database/code({database})/workflowexecution/code({workflowexecution})/force", new string[] { "workflowexecution" }, new IMessage[] { pWorkflowexecution });
        }
    }
}
