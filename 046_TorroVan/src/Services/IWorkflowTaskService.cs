/*
 * Declares the workflow task service contract: counting and searching tasks, finding the workflows
 * and nodes that have tasks for a user, loading one task, and adapting a form definition.
 */
using System.Collections.Generic;
using TorroVan.Messages;
using TorroVan.Services;

namespace TorroVan.Services
{
    public interface IWorkflowTaskService : IService
    {
        MInteger CountTasks(MWFTaskSearchCriteria criteria_);
        IList<MWFTask> SearchTasks(MWFTaskSearchCriteria criteria_);
        IList<MCode> SearchWorkflowsHavingTasksForUser(MWFTaskSearchBaseData data_);
        MInteger CountWorkflowsHavingTasksForUser(MWFTaskSearchBaseData data_);
        IList<MCode> SearchNodesHavingTasksForUser(MWFTaskSearchData data_);
        MWFTask LoadTask(MCode workflowtask_);
        /// <summary>
        /// Takes the task's MCode and its current MWFForm and returns an MWFFormDefinition built
        /// for that form.
        /// </summary>
        MWFFormDefinition AdaptWorkflowFormDefinition(MCode tmpthisinstance, MWFForm currentForm_);
    }
}
