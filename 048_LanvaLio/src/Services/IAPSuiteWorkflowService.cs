using System.Collections.Generic;

namespace LanvaLio.Services
{
    #region Service Interface

    /// <summary>
    /// Interface of type 'APSuiteWorkflow'
    /// </summary>
    public interface IAPSuiteWorkflowService : IService
    {
        /// <summary>
        /// Returns the remaining approval steps for the logged in user.
        /// </summary>
        /// <param name="pExecution">The Execution to retrieve the remaining approval steps for</param>
        IList<Messages.MAPSuiteWorkflowStep> GetApprovalSteps(Messages.MCode pExecution);

        /// <summary>
        /// Returns the remaining approval steps for the logged in user.
        /// </summary>
        /// <param name="pExecution">The Execution to retrieve the remaining approval steps for</param>
        System.Threading.Tasks.Task<IList<Messages.MAPSuiteWorkflowStep>> GetApprovalStepsAsync(Messages.MCode pExecution);

        /// <summary>
        /// Returns the remaining workflow steps.
        /// </summary>
        IList<Messages.MAPSuiteWorkflowStep> GetSteps();

        /// <summary>
        /// Returns the remaining workflow steps.
        /// </summary>
        System.Threading.Tasks.Task<IList<Messages.MAPSuiteWorkflowStep>> GetStepsAsync();


        /// <summary>
        /// Marks the task as completed in the workflow engine and passes the program to the next execution step.
        /// </summary>
        /// <param name="pActiveTaskId">The active task id</param>
        /// <param name="pCompletionData">The workflow step's completion data</param>
        void CompleteStep(Messages.MCode pActiveTaskId, Messages.MAPSuiteWorkflowStepCompletionData pCompletionData);

        /// <summary>
        /// Marks the task as completed in the workflow engine and passes the program to the next execution step.
        /// </summary>
        /// <param name="pActiveTaskId">The active task id</param>
        /// <param name="pCompletionData">The workflow step's completion data</param>
        System.Threading.Tasks.Task CompleteStepAsync(Messages.MCode pActiveTaskId, Messages.MAPSuiteWorkflowStepCompletionData pCompletionData);
        
        /// <summary>
        /// Saves the approval data to the execution.
        /// </summary>
        /// <param name="pActiveTaskId">The active task id</param>
        /// <param name="pApprovalData">The approval data</param>
        void SetApprovalData(Messages.MCode pActiveTaskId, Messages.MAPSuiteApprovalData pApprovalData);

        /// <summary>
        /// Saves the approval data to the execution.
        /// </summary>
        /// <param name="pActiveTaskId">The active task id</param>
        /// <param name="pApprovalData">The approval data</param>
        System.Threading.Tasks.Task SetApprovalDataAsync(Messages.MCode pActiveTaskId, Messages.MAPSuiteApprovalData pApprovalData);


        /// <summary>
        /// Returns the current default workflow configurations.
        /// </summary>
        Messages.MAPSuiteDefaultWorkflowSettingsInfo LoadDefaultSettings();

        /// <summary>
        /// Returns the current default workflow configurations.
        /// </summary>
        System.Threading.Tasks.Task<Messages.MAPSuiteDefaultWorkflowSettingsInfo> LoadDefaultSettingsAsync();

        /// <summary>
        /// Creates the default workflow configurations.
        /// </summary>
        /// <param name="pData">The default workflow configurations.</param>
        void CreateDefaultSettings(Messages.MAPSuiteDefaultWorkflowSettingsInfo pData);

        /// <summary>
        /// Creates the default workflow configurations.
        /// </summary>
        /// <param name="pData">The default workflow configurations.</param>
        System.Threading.Tasks.Task CreateDefaultSettingsAsync(Messages.MAPSuiteDefaultWorkflowSettingsInfo pData);

        /// <summary>
        /// Updates the default workflow configurations.
        /// </summary>
        /// <param name="pData">The default workflow configurations.</param>
        void UpdateDefaultSettings(Messages.MAPSuiteDefaultWorkflowSettingsInfo pData);

        /// <summary>
        /// Updates the default workflow configurations.
        /// </summary>
        /// <param name="pData">The default workflow configurations.</param>
        System.Threading.Tasks.Task UpdateDefaultSettingsAsync(Messages.MAPSuiteDefaultWorkflowSettingsInfo pData);

        /// <summary>
        /// Deletes the default workflow configurations.
        /// </summary>
        void DeleteDefaultSettings();

        /// <summary>
        /// Deletes the default workflow configurations.
        /// </summary>
        System.Threading.Tasks.Task DeleteDefaultSettingsAsync();

        /// <summary>
        /// Returns the current creditor workflow configurations for the given creditor.
        /// </summary>
        /// <param name="pCreditor">The creditor the configurations are returned for.</param>
        Messages.MAPSuiteCreditorWorkflowSettingsInfo LoadCreditorSettings(Messages.MCode pCreditor);

        /// <summary>
        /// Returns the current creditor workflow configurations for the given creditor.
        /// </summary>
        /// <param name="pCreditor">The creditor the configurations are returned for.</param>
        System.Threading.Tasks.Task<Messages.MAPSuiteCreditorWorkflowSettingsInfo> LoadCreditorSettingsAsync(Messages.MCode pCreditor);

        /// <summary>
        /// Creates the creditor workflow configurations.
        /// </summary>
        /// <param name="pData">The creditor workflow configurations.</param>
        void CreateCreditorSettings(Messages.MAPSuiteCreditorWorkflowSettingsInfo pData);

        /// <summary>
        /// Creates the creditor workflow configurations.
        /// </summary>
        /// <param name="pData">The creditor workflow configurations.</param>
        System.Threading.Tasks.Task CreateCreditorSettingsAsync(Messages.MAPSuiteCreditorWorkflowSettingsInfo pData);

        /// <summary>
        /// Updates the creditor workflow configurations.
        /// </summary>
        /// <param name="pCreditor">The creditor the configurations affect.</param>
        /// <param name="pData">The creditor workflow configurations.</param>
        void UpdateCreditorSettings(Messages.MCode pCreditor, Messages.MAPSuiteCreditorWorkflowSettingsInfo pData);

        /// <summary>
        /// Updates the creditor workflow configurations.
        /// </summary>
        /// <param name="pCreditor">The creditor the configurations affect.</param>
        /// <param name="pData">The creditor workflow configurations.</param>
        System.Threading.Tasks.Task UpdateCreditorSettingsAsync(Messages.MCode pCreditor, Messages.MAPSuiteCreditorWorkflowSettingsInfo pData);

        /// <summary>
        /// Deletes the creditor workflow configurations.
        /// </summary>
        /// <param name="pCreditor">The creditor the configurations affect.</param>
        void DeleteCreditorSettings(Messages.MCode pCreditor);

        /// <summary>
        /// Deletes the creditor workflow configurations.
        /// </summary>
        /// <param name="pCreditor">The creditor the configurations affect.</param>
        System.Threading.Tasks.Task DeleteCreditorSettingsAsync(Messages.MCode pCreditor);
    }

    #endregion
}
