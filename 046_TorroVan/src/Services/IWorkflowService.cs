/*
 * Declares the workflow definition service contract, extending IService. It covers creating
 * graphs, counting and searching them at several detail levels, finding workflows and nodes to
 * supervise, loading graphs and nodes, and updating, deactivating, reactivating or deleting one
 * graph by its MCode.
 */
using System.Collections.Generic;
using TorroVan.Messages;
using TorroVan.Services;

namespace TorroVan.Services
{
    public interface IWorkflowService : IService
    {
        void CreateGraph(MWFGraphCreateData graph_);
        MInteger CountGraphs(MWFGraphSearchCriteria criteria_);
        IList<MCode> SearchGraphIds(MWFGraphSearchCriteria criteria_);
        /// <summary>
        /// Uses the same criteria as SearchGraphIds and also returns MCode values, so only the
        /// method name tells the two result kinds apart.
        /// </summary>
        IList<MCode> SearchGraphCodes(MWFGraphSearchCriteria criteria_);
        IList<MWFGraphShortInfo> SearchGraphShortInfo(MWFGraphSearchCriteria criteria_);
        IList<MWFGraphInfo> SearchGraph(MWFGraphSearchCriteria criteria_);
        MInteger CountWorkflowsToSupervise(MWFSearchBaseData data_);
        IList<MCode> SearchWorkflowsToSupervise(MWFSearchBaseData data_);
        IList<MCode> SearchNodesToSupervise(MWFSearchData data_);
        MWFGraphInfo LoadGraph(MCode workflow_);
        MWFGraphShortInfo LoadGraphShortInfo(MCode workflow_);
        /// <summary>
        /// Has the same parameter and return types as LoadGraph, so the caller must pick the method
        /// that matches the kind of MCode it holds.
        /// </summary>
        MWFGraphInfo LoadGraphFromId(MCode workflow_);
        MWFGraphShortInfo LoadGraphShortInfoFromId(MCode workflow_);
        MWFNode LoadNodeFromId(MCode node_);
        void UpdateGraph(MCode tmpthisinstance, MWFGraphData data_);
        void Desactivate(MCode tmpthisinstance);
        void Reactivate(MCode tmpthisinstance);
        void DeleteGraph(MCode tmpthisinstance);
    }
}
