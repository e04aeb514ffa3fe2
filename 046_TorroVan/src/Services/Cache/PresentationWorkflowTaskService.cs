/*
 * Wraps a workflow-task service and forwards every call and result to it unchanged, with no
 * caching of its own. HttpServiceFactory.GetCacheService locates it by the name "Presentation" +
 * "WorkflowTask" + "Service" derived from IWorkflowTaskService. The factory passes the
 * implementation to wrap as its single constructor argument.
 */
namespace TorroVan.Services.Cache
{

    using TorroVan.Messages;
    using TorroVan.Services;
    using System.Collections.Generic;

    public class PresentationWorkflowTaskService : IWorkflowTaskService
    {
        /// <summary>
        /// Target of every delegated call; assigned once by the constructor.
        /// </summary>
        private IWorkflowTaskService taskService;

        /// <summary>
        /// The factory's reflection call supplies exactly one argument, the implementation created
        /// over the current connection, so this signature must keep matching it.
        /// </summary>
        public PresentationWorkflowTaskService(IWorkflowTaskService taskService)
        {
            this.taskService = taskService;
        }


        /// <inheritdoc />
        public MInteger CountTasks(MWFTaskSearchCriteria tmpparamcriteria)
        {
            return taskService.CountTasks(tmpparamcriteria);
        }


        /// <inheritdoc />
        public IList<MWFTask> SearchTasks(MWFTaskSearchCriteria tmpparamcriteria)
        {
            return taskService.SearchTasks(tmpparamcriteria);
        }


        /// <inheritdoc />
        public MWFTask LoadTask(MCode tmpthisinstance)
        {
            return taskService.LoadTask(tmpthisinstance);
        }


        /// <inheritdoc />
        public IList<MCode> SearchWorkflowsHavingTasksForUser(MWFTaskSearchBaseData data)
        {
            return taskService.SearchWorkflowsHavingTasksForUser(data);
        }



        /// <inheritdoc />
        public IList<MCode> SearchNodesHavingTasksForUser(MWFTaskSearchData data)
        {
            return taskService.SearchNodesHavingTasksForUser(data);
        }


        /// <inheritdoc />
        public MWFFormDefinition AdaptWorkflowFormDefinition(MCode tmpthisinstance, MWFForm form)
        {
            return taskService.AdaptWorkflowFormDefinition(tmpthisinstance, form);
        }



        /// <inheritdoc />
        public MInteger CountWorkflowsHavingTasksForUser(MWFTaskSearchBaseData data)
        {
            return taskService.CountWorkflowsHavingTasksForUser(data);
        }
    }
}
