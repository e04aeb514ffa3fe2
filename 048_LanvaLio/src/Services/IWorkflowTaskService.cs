/*
 * Declares the contract for workflow tasks. It covers counting and searching tasks with one
 * MWFTaskSearchCriteria, finding workflows and nodes that have tasks for a user, loading a single
 * task, and adapting a form definition against a current MWFForm. Each operation exists in
 * blocking and Task form.
 */
using LanvaLio.Messages;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanvaLio.Services
{
    public interface IWorkflowTaskService : IService
    {
        #region Count methods

        MInteger CountTasks( MWFTaskSearchCriteria pCriteria);

        Task<MInteger> CountTasksAsync( MWFTaskSearchCriteria pCriteria);

        #endregion

        #region Search methods

        IList<MWFTask> SearchTasks( MWFTaskSearchCriteria pCriteria);

        Task<IList<MWFTask>> SearchTasksAsync( MWFTaskSearchCriteria pCriteria);

        /// <summary>
        /// The workflow search and count share MWFTaskSearchBaseData, while the node search takes
        /// MWFTaskSearchData.
        /// </summary>
        IList<MCode> SearchWorkflowsHavingTasksForUser( MWFTaskSearchBaseData pData);

        Task<IList<MCode>> SearchWorkflowsHavingTasksForUserAsync( MWFTaskSearchBaseData pData);

        MInteger CountWorkflowsHavingTasksForUser( MWFTaskSearchBaseData pData);

        Task<MInteger> CountWorkflowsHavingTasksForUserAsync( MWFTaskSearchBaseData pData);

        IList<MCode> SearchNodesHavingTasksForUser( MWFTaskSearchData pData);

        Task<IList<MCode>> SearchNodesHavingTasksForUserAsync( MWFTaskSearchData pData);

        #endregion

        #region Instance methods

        MWFTask LoadTask( MCode pWorkflowtask);

        Task<MWFTask> LoadTaskAsync( MCode pWorkflowtask);

        /// <summary>
        /// Takes the task's MCode together with the current MWFForm and returns an
        /// MWFFormDefinition.
        /// </summary>
        MWFFormDefinition AdaptWorkflowFormDefinition(MCode pInstance, MWFForm pCurrentForm);

        Task<MWFFormDefinition> AdaptWorkflowFormDefinitionAsync(MCode pInstance, MWFForm pCurrentForm);

        #endregion
    }
}
