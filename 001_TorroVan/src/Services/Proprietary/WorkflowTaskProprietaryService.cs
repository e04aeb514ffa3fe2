/*
 * Implements IWorkflowTaskService by forwarding each method to the same-named static method of
 * TorroVan.Services.API.WorkflowTask, appending the Connection stored at construction. API results
 * are returned unchanged, and no state other than that connection is kept.
 */
using TorroVan.Messages;
using TorroVan.LowLevel;

namespace TorroVan.Services.Proprietary
{
    internal class WorkflowTaskProprietaryService : IWorkflowTaskService, IService
    {
        private Connection dcc;

        public WorkflowTaskProprietaryService(Connection dcc)
        {
            this.dcc = dcc;
        }

        public MInteger CountTasks(MWFTaskSearchCriteria criteria_)
        {
            return TorroVan.Services.API.WorkflowTask.CountTasks(criteria_, dcc);
        }

        public System.Collections.Generic.IList<MWFTask> SearchTasks(MWFTaskSearchCriteria criteria_)
        {
            return TorroVan.Services.API.WorkflowTask.SearchTasks(criteria_, dcc);
        }

        /// <summary>
        /// SearchWorkflowsHavingTasksForUser and CountWorkflowsHavingTasksForUser take the same
        /// MWFTaskSearchBaseData, so one object serves both.
        /// </summary>
        public System.Collections.Generic.IList<MCode> SearchWorkflowsHavingTasksForUser(MWFTaskSearchBaseData data_)
        {
            return TorroVan.Services.API.WorkflowTask.SearchWorkflowsHavingTasksForUser(data_, dcc);
        }

        public MInteger CountWorkflowsHavingTasksForUser(MWFTaskSearchBaseData data_)
        {
            return TorroVan.Services.API.WorkflowTask.CountWorkflowsHavingTasksForUser(data_, dcc);
        }

        public System.Collections.Generic.IList<MCode> SearchNodesHavingTasksForUser(MWFTaskSearchData data_)
        {
            return TorroVan.Services.API.WorkflowTask.SearchNodesHavingTasksForUser(data_, dcc);
        }

        public MWFTask LoadTask(MCode workflowtask_)
        {
            return TorroVan.Services.API.WorkflowTask.LoadTask(workflowtask_, dcc);
        }

        /// <summary>
        /// UpdateTaskData takes a full MWFTask, the type LoadTask returns, so a loaded task can be
        /// altered and passed back.
        /// </summary>
        public void UpdateTaskData(MCode tmpthisinstance, MWFTask data_)
        {
            TorroVan.Services.API.WorkflowTask.UpdateTaskData(tmpthisinstance, data_, dcc);
        }

        /// <summary>
        /// Passes tmpthisinstance and the current form to the API and returns the MWFFormDefinition
        /// it produces.
        /// </summary>
        public MWFFormDefinition AdaptWorkflowFormDefinition(MCode tmpthisinstance, MWFForm currentForm_)
        {
            return TorroVan.Services.API.WorkflowTask.AdaptWorkflowFormDefinition(tmpthisinstance, currentForm_, dcc);
        }
    }
}
