/*
 * Declares the contract for workflow graphs. It covers creating a graph, counting and searching
 * graphs with one MWFGraphSearchCriteria at four levels of result, searching workflows and nodes
 * to supervise, and per-graph operations. Each operation exists as a blocking method and a
 * Task-returning twin with the same parameters.
 */
using LanvaLio.Messages;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanvaLio.Services
{
    public interface IWorkflowService : IService
    {
        #region View methods

        /// <summary>
        /// Returns nothing, so the caller gets no code for the new graph from this call and must
        /// look it up through a search method.
        /// </summary>
        void CreateGraph(MWFGraphCreateData pGraph);

        Task CreateGraphAsync(MWFGraphCreateData pGraph);

        #endregion

        #region Count methods

        MInteger CountGraphs(MWFGraphSearchCriteria pCriteria);

        Task<MInteger> CountGraphsAsync(MWFGraphSearchCriteria pCriteria);

        #endregion

        #region Search methods

        /// <summary>
        /// SearchGraphIds and SearchGraphCodes take the same criteria and both return MCode lists;
        /// only their names separate ids from codes, matching the split between LoadGraph and the
        /// FromId loaders below.
        /// </summary>
        IList<MCode> SearchGraphIds(MWFGraphSearchCriteria pCriteria);

        Task<IList<MCode>> SearchGraphIdsAsync(MWFGraphSearchCriteria pCriteria);

        IList<MCode> SearchGraphCodes(MWFGraphSearchCriteria pCriteria);

        Task<IList<MCode>> SearchGraphCodesAsync(MWFGraphSearchCriteria pCriteria);

        IList<MWFGraphShortInfo> SearchGraphShortInfo(MWFGraphSearchCriteria pCriteria);

        Task<IList<MWFGraphShortInfo>> SearchGraphShortInfoAsync(MWFGraphSearchCriteria pCriteria);

        IList<MWFGraphInfo> SearchGraph(MWFGraphSearchCriteria pCriteria);

        Task<IList<MWFGraphInfo>> SearchGraphAsync(MWFGraphSearchCriteria pCriteria);

        /// <summary>
        /// Counting and searching workflows to supervise share MWFSearchBaseData, while the node
        /// search below takes MWFSearchData instead.
        /// </summary>
        MInteger CountWorkflowsToSupervise(MWFSearchBaseData pData);

        Task<MInteger> CountWorkflowsToSuperviseAsync(MWFSearchBaseData pData);

        IList<MCode> SearchWorkflowsToSupervise(MWFSearchBaseData pData);

        Task<IList<MCode>> SearchWorkflowsToSuperviseAsync(MWFSearchBaseData pData);

        IList<MCode> SearchNodesToSupervise(MWFSearchData pData);

        Task<IList<MCode>> SearchNodesToSuperviseAsync(MWFSearchData pData);

        #endregion

        #region Instance methods

        /// <summary>
        /// Every method in this region takes an MCode as its first argument; UpdateGraph adds
        /// MWFGraphData as a second one.
        /// </summary>
        MWFGraphInfo LoadGraph( MCode pWorkflow);

        Task<MWFGraphInfo> LoadGraphAsync( MCode pWorkflow);

        MWFGraphShortInfo LoadGraphShortInfo( MCode pWorkflow);

        Task<MWFGraphShortInfo> LoadGraphShortInfoAsync( MCode pWorkflow);

        void UpdateGraph( MCode pInstance, MWFGraphData pData);

        Task UpdateGraphAsync( MCode pInstance, MWFGraphData pData);

        MWFGraphInfo LoadGraphFromId(MCode pWorkflow);

        Task<MWFGraphInfo> LoadGraphFromIdAsync(MCode pWorkflow);

        MWFGraphShortInfo LoadGraphShortInfoFromId(MCode pWorkflow);  

        Task<MWFGraphShortInfo> LoadGraphShortInfoFromIdAsync(MCode pWorkflow);

        MWFNode LoadNodeFromId(MCode pNode);

        Task<MWFNode> LoadNodeFromIdAsync(MCode pNode);

        void Desactivate( MCode pInstance);

        Task DesactivateAsync( MCode pInstance);

        void Reactivate( MCode pInstance);

        Task ReactivateAsync( MCode pInstance);

        void DeleteGraph( MCode pInstance);

        Task DeleteGraphAsync( MCode pInstance);

        #endregion
    }
}
