/*
 * Declares workflow graph operations behind IService. Unlike the Create members elsewhere,
 * CreateGraph returns no MCode, so a new graph has to be reached through the searches or loads. A
 * graph can be loaded by code or through the FromId variants, each in full or short form.
 */
using System.Collections.Generic;
using TorroVan.Messages;

namespace TorroVan.Services
{
    public interface IWorkflowService : IService
    {
        void CreateGraph(MWFGraphCreateData graph_);
        MInteger CountGraphs(MWFGraphSearchCriteria criteria_);
        IList<MCode> SearchGraphIds(MWFGraphSearchCriteria criteria_);
        IList<MCode> SearchGraphCodes(MWFGraphSearchCriteria criteria_);
        IList<MWFGraphShortInfo> SearchGraphShortInfo(MWFGraphSearchCriteria criteria_);
        IList<MWFGraphInfo> SearchGraph(MWFGraphSearchCriteria criteria_);
        /// <summary>
        /// The count and the workflow search both take MWFSearchBaseData, while
        /// SearchNodesToSupervise takes MWFSearchData.
        /// </summary>
        MInteger CountWorkflowsToSupervise(MWFSearchBaseData data_);
        IList<MCode> SearchWorkflowsToSupervise(MWFSearchBaseData data_);
        IList<MCode> SearchNodesToSupervise(MWFSearchData data_);
        MWFGraphInfo LoadGraph(MCode workflow_);
        MWFGraphShortInfo LoadGraphShortInfo(MCode workflow_);
        MWFGraphInfo LoadGraphFromId(MCode workflow_);
        MWFGraphShortInfo LoadGraphShortInfoFromId(MCode workflow_);
        MWFNode LoadNodeFromId(MCode node_);
        void UpdateGraph(MCode tmpthisinstance, MWFGraphData data_);
        void Desactivate(MCode tmpthisinstance);
        void Reactivate(MCode tmpthisinstance);
        void DeleteGraph(MCode tmpthisinstance);
    }
}
