/*
 * Declares workflow task operations behind IService: counting and searching tasks with one
 * criteria type, finding workflows and nodes that have tasks for a user, loading one task, and two
 * members that take an MCode tmpthisinstance.
 */
using System.Collections.Generic;
using TorroVan.Messages;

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
        void UpdateTaskData(MCode tmpthisinstance, MWFTask data_);
        MWFFormDefinition AdaptWorkflowFormDefinition(MCode tmpthisinstance, MWFForm currentForm_);
    }
}
