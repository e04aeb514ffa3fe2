/*
 * Implements IWorkflowService by forwarding each method to the same-named static method of
 * TorroVan.Services.API.Workflow and returning the API result as is. Each call passes the caller's
 * arguments and then the Connection kept from construction. Graph searches share
 * MWFGraphSearchCriteria, supervision queries take MWFSearchBaseData or MWFSearchData, and the
 * methods from UpdateGraph on take tmpthisinstance first. Apart from that connection, the class
 * keeps no state.
 */
using TorroVan.Messages;
using TorroVan.LowLevel;

namespace TorroVan.Services.Proprietary
{
    internal class WorkflowProprietaryService : IWorkflowService, IService
    {
        /// <summary>
        /// Stored by the constructor and appended to every API call below.
        /// </summary>
        private Connection dcc;

        public WorkflowProprietaryService(Connection dcc)
        {
            this.dcc = dcc;
        }

        /// <summary>
        /// Unlike the Create methods of the other services here, CreateGraph returns nothing, so no
        /// code for the new graph comes back through this call.
        /// </summary>
        public void CreateGraph(MWFGraphCreateData graph_)
        {
            TorroVan.Services.API.Workflow.CreateGraph(graph_, dcc);
        }

        public MInteger CountGraphs(MWFGraphSearchCriteria criteria_)
        {
            return TorroVan.Services.API.Workflow.CountGraphs(criteria_, dcc);
        }

        /// <summary>
        /// SearchGraphIds and SearchGraphCodes both return MCode lists from the same criteria type,
        /// but they reach different API methods, so each list comes from its own call.
        /// </summary>
        public System.Collections.Generic.IList<MCode> SearchGraphIds(MWFGraphSearchCriteria criteria_)
        {
            return TorroVan.Services.API.Workflow.SearchGraphIds(criteria_, dcc);
        }

        public System.Collections.Generic.IList<MCode> SearchGraphCodes(MWFGraphSearchCriteria criteria_)
        {
            return TorroVan.Services.API.Workflow.SearchGraphCodes(criteria_, dcc);
        }

        public System.Collections.Generic.IList<MWFGraphShortInfo> SearchGraphShortInfo(MWFGraphSearchCriteria criteria_)
        {
            return TorroVan.Services.API.Workflow.SearchGraphShortInfo(criteria_, dcc);
        }

        public System.Collections.Generic.IList<MWFGraphInfo> SearchGraph(MWFGraphSearchCriteria criteria_)
        {
            return TorroVan.Services.API.Workflow.SearchGraph(criteria_, dcc);
        }

        public MInteger CountWorkflowsToSupervise(MWFSearchBaseData data_)
        {
            return TorroVan.Services.API.Workflow.CountWorkflowsToSupervise(data_, dcc);
        }

        /// <summary>
        /// Count and Search for workflows to supervise share MWFSearchBaseData, while
        /// SearchNodesToSupervise takes MWFSearchData.
        /// </summary>
        public System.Collections.Generic.IList<MCode> SearchWorkflowsToSupervise(MWFSearchBaseData data_)
        {
            return TorroVan.Services.API.Workflow.SearchWorkflowsToSupervise(data_, dcc);
        }

        public System.Collections.Generic.IList<MCode> SearchNodesToSupervise(MWFSearchData data_)
        {
            return TorroVan.Services.API.Workflow.SearchNodesToSupervise(data_, dcc);
        }

        public MWFGraphInfo LoadGraph(MCode workflow_)
        {
            return TorroVan.Services.API.Workflow.LoadGraph(workflow_, dcc);
        }

        public MWFGraphShortInfo LoadGraphShortInfo(MCode workflow_)
        {
            return TorroVan.Services.API.Workflow.LoadGraphShortInfo(workflow_, dcc);
        }

        /// <summary>
        /// LoadGraphFromId and LoadGraphShortInfoFromId take an MCode just like LoadGraph and
        /// LoadGraphShortInfo, but call separate API methods.
        /// </summary>
        public MWFGraphInfo LoadGraphFromId(MCode workflow_)
        {
            return TorroVan.Services.API.Workflow.LoadGraphFromId(workflow_, dcc);
        }

        public MWFGraphShortInfo LoadGraphShortInfoFromId(MCode workflow_)
        {
            return TorroVan.Services.API.Workflow.LoadGraphShortInfoFromId(workflow_, dcc);
        }

        public MWFNode LoadNodeFromId(MCode node_)
        {
            return TorroVan.Services.API.Workflow.LoadNodeFromId(node_, dcc);
        }

        public void UpdateGraph(MCode tmpthisinstance, MWFGraphData data_)
        {
            TorroVan.Services.API.Workflow.UpdateGraph(tmpthisinstance, data_, dcc);
        }

        public void Desactivate(MCode tmpthisinstance)
        {
            TorroVan.Services.API.Workflow.Desactivate(tmpthisinstance, dcc);
        }

        public void Reactivate(MCode tmpthisinstance)
        {
            TorroVan.Services.API.Workflow.Reactivate(tmpthisinstance, dcc);
        }

        public void DeleteGraph(MCode tmpthisinstance)
        {
            TorroVan.Services.API.Workflow.DeleteGraph(tmpthisinstance, dcc);
        }
    }
}
