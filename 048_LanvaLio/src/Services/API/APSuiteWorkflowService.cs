using System.Collections.Generic;
using System.Threading.Tasks;
using LanvaLio.Connection;
using LanvaLio.Messages;

namespace LanvaLio.Services.API
{
    /// <summary>
    /// Service that allow to work with AP Suite Workflows
    /// </summary>
    sealed class APSuiteWorkflowService : IAPSuiteWorkflowService, IService
    {

        /// <summary>
        /// The connection passed in is kept for the lifetime of the service, and every call below
        /// sends its request through it.
        /// </summary>
        public APSuiteWorkflowService(IConnection pConnection)
        {
            Connection = pConnection;
        }

        public IConnection Connection { get; }

        /// <summary>
        /// List the approval steps of the execution
        /// </summary>
        /// <param name="pExecution">The execution identifier</param>
        public IList<MAPSuiteWorkflowStep> GetApprovalSteps(MCode pExecution)
        {
            // The names array and the values array pair up by position, so "execution" binds to
            // pExecution. Both arrays must keep the same length and order. The {database}
            // placeholder is not bound in this class.
            return Connection.SendGet<IList<MAPSuiteWorkflowStep>>("/database/code({database})/apsuiteworkflow/executions/code({execution})/approvalsteps", new[] {"execution"}, new IMessage[] {pExecution}
                    , new string[] { }, new IMessage[] { });
        }

        /// <summary>
        /// List the approval steps of the execution
        /// </summary>
        /// <param name="pExecution">The execution identifier</param>
        public Task<IList<MAPSuiteWorkflowStep>> GetApprovalStepsAsync(MCode pExecution)
        {
            // This returns the connection's task directly, without awaiting it, so any failure
            // surfaces only when the caller awaits. The route and bindings must stay identical to
            // GetApprovalSteps.
            return Connection.SendGetAsync<IList<MAPSuiteWorkflowStep>>("/database/code({database})/apsuiteworkflow/executions/code({execution})/approvalsteps", new[] {"execution"}, new IMessage[] {pExecution}
                , new string[] { }, new IMessage[] { });
        }

        /// <summary>
        /// List all existing steps
        /// </summary>
        public IList<MAPSuiteWorkflowStep> GetSteps()
        {
            // No path or query values are bound here, so the empty arrays keep the argument shapes
            // the same as in the calls that do bind values.
            return Connection.SendGet<IList<MAPSuiteWorkflowStep>>("/database/code({database})/apsuiteworkflow/steps", new string[] { }, new IMessage[] { }
                    , new string[] { }, new IMessage[] { });
        }

        /// <summary>
        /// List all existing steps
        /// </summary>
        public Task<IList<MAPSuiteWorkflowStep>> GetStepsAsync()
        {
            return Connection.SendGetAsync<IList<MAPSuiteWorkflowStep>>("/database/code({database})/apsuiteworkflow/steps", new string[] { }, new IMessage[] { }
                , new string[] { }, new IMessage[] { });
        }

        /// <summary>
        /// Complete an active task in its related document step
        /// </summary>
        /// <param name="pActiveTaskId">The task id</param>
        /// <param name="pCompletionData">The information about step completion</param>
        public void CompleteStep(MCode pActiveTaskId, MAPSuiteWorkflowStepCompletionData pCompletionData)
        {
            // The response is read as object and then dropped, so nothing the server returns
            // reaches the caller. The completion data travels as the request body.
            Connection.SendPost<object>("/database/code({database})/apsuiteworkflow/tasks/code({activeTaskId})/completestep", new[] {"activeTaskId"}, new IMessage[] {pActiveTaskId}
                    , pCompletionData);
        }

        /// <summary>
        /// Complete an active task in its related document step
        /// </summary>
        /// <param name="pActiveTaskId">The task id</param>
        /// <param name="pCompletionData">The information about step completion</param>
        public Task CompleteStepAsync(MCode pActiveTaskId, MAPSuiteWorkflowStepCompletionData pCompletionData)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/apsuiteworkflow/tasks/code({activeTaskId})/completestep", new[] {"activeTaskId"}, new IMessage[] {pActiveTaskId}
                , pCompletionData);
        }

        /// <summary>
        /// Set the active task related document approval data
        /// </summary>
        /// <param name="pActiveTaskId">The task id</param>
        /// <param name="pApprovalData">The approval data</param>
        public void SetApprovalData(MCode pActiveTaskId, MAPSuiteApprovalData pApprovalData)
        {
            // This uses POST on a task sub-resource rather than PUT, so the approval data is sent
            // to the active task, not to the document directly.
            Connection.SendPost<object>("/database/code({database})/apsuiteworkflow/tasks/code({activeTaskId})/approvaldata", new[] {"activeTaskId"}, new IMessage[] {pActiveTaskId}
                    , pApprovalData);
        }

        /// <summary>
        /// Set the active task related document approval data
        /// </summary>
        /// <param name="pActiveTaskId">The task id</param>
        /// <param name="pApprovalData">The approval data</param>
        public Task SetApprovalDataAsync(MCode pActiveTaskId, MAPSuiteApprovalData pApprovalData)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/apsuiteworkflow/tasks/code({activeTaskId})/approvaldata", new[] {"activeTaskId"}, new IMessage[] {pActiveTaskId}
                , pApprovalData);
        }

        /// <summary>
        /// Load the default approval workflow information
        /// </summary>
        public MAPSuiteDefaultWorkflowSettingsInfo LoadDefaultSettings()
        {
            // The same settings/default route serves load (GET), create (POST), update (PUT) and
            // delete (DELETE). Only the HTTP verb tells these operations apart.
            return Connection.SendGet<MAPSuiteDefaultWorkflowSettingsInfo>("/database/code({database})/apsuiteworkflow/settings/default", new string[] { }, new IMessage[] { }
                    , new string[] { }, new IMessage[] { });
        }

        /// <summary>
        /// Load the default approval workflow information
        /// </summary>
        public Task<MAPSuiteDefaultWorkflowSettingsInfo> LoadDefaultSettingsAsync()
        {
            return Connection.SendGetAsync<MAPSuiteDefaultWorkflowSettingsInfo>("/database/code({database})/apsuiteworkflow/settings/default", new string[] { }, new IMessage[] { }
                , new string[] { }, new IMessage[] { });
        }

        /// <summary>
        /// Create the default approval workflow information
        /// </summary>
        /// <param name="pData">The approval workflow information to create</param>
        public void CreateDefaultSettings(MAPSuiteDefaultWorkflowSettingsInfo pData)
        {
            // Create is a POST and update is a PUT on the same route. Swapping them changes which
            // server operation runs.
            Connection.SendPost<object>("/database/code({database})/apsuiteworkflow/settings/default", new string[] { }, new IMessage[] { }
                    , pData);
        }

        /// <summary>
        /// Create the default approval workflow information
        /// </summary>
        /// <param name="pData">The approval workflow information to create</param>
        public Task CreateDefaultSettingsAsync(MAPSuiteDefaultWorkflowSettingsInfo pData)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/apsuiteworkflow/settings/default", new string[] { }, new IMessage[] { }
                , pData);
        }

        /// <summary>
        /// Update the default approval workflow information
        /// </summary>
        /// <param name="pData">The approval workflow informations to update</param>
        public void UpdateDefaultSettings(MAPSuiteDefaultWorkflowSettingsInfo pData)
        {
            Connection.SendPut<object>("/database/code({database})/apsuiteworkflow/settings/default", new string[] { }, new IMessage[] { }
                    , pData);
        }

        /// <summary>
        /// Update the default approval workflow information
        /// </summary>
        /// <param name="pData">The approval workflow informations to update</param>
        public Task UpdateDefaultSettingsAsync(MAPSuiteDefaultWorkflowSettingsInfo pData)
        {
            return Connection.SendPutAsync<object>("/database/code({database})/apsuiteworkflow/settings/default", new string[] { }, new IMessage[] { }
                , pData);
        }

        /// <summary>
        /// Delete the default approval workflow information
        /// </summary>
        public void DeleteDefaultSettings()
        {
            // The delete form takes no body argument, so only the route identifies the target.
            Connection.SendDelete<object>("/database/code({database})/apsuiteworkflow/settings/default", new string[] { }, new IMessage[] { });
        }

        /// <summary>
        /// Delete the default approval workflow information
        /// </summary>
        public Task DeleteDefaultSettingsAsync()
        {
            return Connection.SendDeleteAsync<object>("/database/code({database})/apsuiteworkflow/settings/default", new string[] { }, new IMessage[] { });
        }

        /// <summary>
        /// Load the approval workflow information for specific creditor
        /// </summary>
        /// <param name="pCreditor">The creditor identifier</param>
        public MAPSuiteCreditorWorkflowSettingsInfo LoadCreditorSettings(MCode pCreditor)
        {
            // Load, update and delete address one creditor through the code({creditor}) segment.
            // Create posts to the collection instead.
            return Connection.SendGet<MAPSuiteCreditorWorkflowSettingsInfo>("/database/code({database})/apsuiteworkflow/settings/creditor/code({creditor})", new[] {"creditor"}, new IMessage[] {pCreditor}
                    , new string[] { }, new IMessage[] { });
        }

        /// <summary>
        /// Load the approval workflow information for specific creditor
        /// </summary>
        /// <param name="pCreditor">The creditor identifier</param>
        public Task<MAPSuiteCreditorWorkflowSettingsInfo> LoadCreditorSettingsAsync(MCode pCreditor)
        {
            return Connection.SendGetAsync<MAPSuiteCreditorWorkflowSettingsInfo>("/database/code({database})/apsuiteworkflow/settings/creditor/code({creditor})", new[] {"creditor"}, new IMessage[] {pCreditor}
                , new string[] { }, new IMessage[] { });
        }

        /// <summary>
        /// Create the approval workflow information for specific creditor
        /// </summary>
        /// <param name="pData">The approval workflow information to create</param>
        public void CreateCreditorSettings(MAPSuiteCreditorWorkflowSettingsInfo pData)
        {
            // The route carries no creditor segment, so the creditor this applies to can only come
            // from pData itself.
            Connection.SendPost<object>("/database/code({database})/apsuiteworkflow/settings/creditor", new string[] { }, new IMessage[] { }
                    , pData);
        }

        /// <summary>
        /// Create the approval workflow information for specific creditor
        /// </summary>
        /// <param name="pData">The approval workflow information to create</param>
        public Task CreateCreditorSettingsAsync(MAPSuiteCreditorWorkflowSettingsInfo pData)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/apsuiteworkflow/settings/creditor", new string[] { }, new IMessage[] { }
                , pData);
        }

        /// <summary>
        /// Update the approval workflow information for specific creditor
        /// </summary>
        /// <param name="pCreditor">The creditor identifier</param>
        /// <param name="pData">The approval workflow informations to update</param>
        public void UpdateCreditorSettings(MCode pCreditor, MAPSuiteCreditorWorkflowSettingsInfo pData)
        {
            // pCreditor picks the target in the path, while pData carries the new values in the
            // body. Both are sent as given.
            Connection.SendPut<object>("/database/code({database})/apsuiteworkflow/settings/creditor/code({creditor})", new[] {"creditor"}, new IMessage[] {pCreditor}
                    , pData);
        }

        /// <summary>
        /// Update the approval workflow information for specific creditor
        /// </summary>
        /// <param name="pCreditor">The creditor identifier</param>
        /// <param name="pData">The approval workflow informations to update</param>
        public Task UpdateCreditorSettingsAsync(MCode pCreditor, MAPSuiteCreditorWorkflowSettingsInfo pData)
        {
            return Connection.SendPutAsync<object>("/database/code({database})/apsuiteworkflow/settings/creditor/code({creditor})", new[] {"creditor"}, new IMessage[] {pCreditor}
                , pData);
        }

        /// <summary>
        /// Delete the approval workflow information for specific creditor
        /// </summary>
        /// <param name="pCreditor">The creditor identifier</param>
        public void DeleteCreditorSettings(MCode pCreditor)
        {
            Connection.SendDelete<object>("/database/code({database})/apsuiteworkflow/settings/creditor/code({creditor})", new[] {"creditor"}, new IMessage[] {pCreditor});
        }

        /// <summary>
        /// Delete the approval workflow information for specific creditor
        /// </summary>
        /// <param name="pCreditor">The creditor identifier</param>
        public Task DeleteCreditorSettingsAsync(MCode pCreditor)
        {
            return Connection.SendDeleteAsync<object>("/database/code({database})/apsuiteworkflow/settings/creditor/code({creditor})", new[] {"creditor"}, new IMessage[] {pCreditor});
        }
    }}
