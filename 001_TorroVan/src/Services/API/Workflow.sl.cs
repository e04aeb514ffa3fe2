/*
 * Wraps the workflow graph endpoints as static calls on a Connection. Graph searches share the
 * workflow path and choose their reply shape through the format query value: count, id, code,
 * shortinfo or info, with the criteria passed alongside. Single graphs can be read by code or by
 * id, through code({workflow}) or id({workflow}), and again choose info or shortinfo through
 * format. The supervision calls use a different query name, 'data', and one of them posts its data
 * as a body instead. The class keeps no state.
 */
using System.Collections.Generic;

using TorroVan.Types;
using TorroVan.Messages;
using TorroVan.LowLevel;

namespace TorroVan.Services.API
{
    /// <summary>
    /// Utility class that contains all facilities related to workflows.
    /// </summary>
    public class Workflow
    {
        /// <summary>
        /// Private constructor; all members are static.
        /// </summary>
        private Workflow () {}

        /// <summary>
        /// Calls API /database/code({database})/workflow (POST).
        /// </summary>
        public static void CreateGraph (
            MWFGraphCreateData graph_,
            Connection connection_)
        {
            // Posts the graph definition as the body and discards the reply, so unlike the user
            // and group Create calls no code is returned.
            connection_.SendPost<object> (
                    "/database/code({database})/workflow",
                    new string[] { },
                    new IMessage[] { },
                    graph_
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/workflow (GET).
        /// </summary>
        public static MInteger CountGraphs (
            MWFGraphSearchCriteria criteria_,
            Connection connection_)
        {
            // The query arrays pair 'format' with MCode("count") and 'criteria' with criteria_ by
            // position; the reply is a single MInteger.
            return connection_.SendGet<MInteger> (
                    "/database/code({database})/workflow",
                    new string[] { },
                    new IMessage[] { },
                    new string[] { "format", "criteria", },
                    new IMessage[] { new MCode( "count" ), criteria_, }
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/workflow (GET).
        /// </summary>
        public static IList<MCode> SearchGraphIds (
            MWFGraphSearchCriteria criteria_,
            Connection connection_)
        {
            // Format "id" returns identifiers, while SearchGraphCodes sends "code". Both replies
            // are read as lists of MCode, so only the format value tells them apart.
            return connection_.SendGet<IList<MCode>> (
                    "/database/code({database})/workflow",
                    new string[] { },
                    new IMessage[] { },
                    new string[] { "format", "criteria", },
                    new IMessage[] { new MCode( "id" ), criteria_, }
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/workflow (GET).
        /// </summary>
        public static IList<MCode> SearchGraphCodes (
            MWFGraphSearchCriteria criteria_,
            Connection connection_)
        {
            // Format "code"; same reply type as SearchGraphIds.
            return connection_.SendGet<IList<MCode>> (
                    "/database/code({database})/workflow",
                    new string[] { },
                    new IMessage[] { },
                    new string[] { "format", "criteria", },
                    new IMessage[] { new MCode( "code" ), criteria_, }
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/workflow (GET).
        /// </summary>
        public static IList<MWFGraphShortInfo> SearchGraphShortInfo (
            MWFGraphSearchCriteria criteria_,
            Connection connection_)
        {
            // Format "shortinfo" for a list of MWFGraphShortInfo.
            return connection_.SendGet<IList<MWFGraphShortInfo>> (
                    "/database/code({database})/workflow",
                    new string[] { },
                    new IMessage[] { },
                    new string[] { "format", "criteria", },
                    new IMessage[] { new MCode( "shortinfo" ), criteria_, }
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/workflow (GET).
        /// </summary>
        public static IList<MWFGraphInfo> SearchGraph (
            MWFGraphSearchCriteria criteria_,
            Connection connection_)
        {
            // Format "info" for full MWFGraphInfo records.
            return connection_.SendGet<IList<MWFGraphInfo>> (
                    "/database/code({database})/workflow",
                    new string[] { },
                    new IMessage[] { },
                    new string[] { "format", "criteria", },
                    new IMessage[] { new MCode( "info" ), criteria_, }
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/workflow/tosupervise1 (GET).
        /// </summary>
        public static MInteger CountWorkflowsToSupervise (
            MWFSearchBaseData data_,
            Connection connection_)
        {
            // The count and the matching search both use the "tosupervise1" path.
            return connection_.SendGet<MInteger> (
                    "/database/code({database})/workflow/tosupervise1",
                    new string[] { },
                    new IMessage[] { },
                    new string[] { "format", "data", },
                    new IMessage[] { new MCode( "count" ), data_, }
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/workflow/tosupervise1 (GET).
        /// </summary>
        public static IList<MCode> SearchWorkflowsToSupervise (
            MWFSearchBaseData data_,
            Connection connection_)
        {
            // The query name here is 'data', not 'criteria', and format "code" makes the reply a
            // list of MCode.
            return connection_.SendGet<IList<MCode>> (
                    "/database/code({database})/workflow/tosupervise1",
                    new string[] { },
                    new IMessage[] { },
                    new string[] { "format", "data", },
                    new IMessage[] { new MCode( "code" ), data_, }
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/workflow/nodetosupervise (POST).
        /// </summary>
        public static IList<MCode> SearchNodesToSupervise (
            MWFSearchData data_,
            Connection connection_)
        {
            // Unlike the other searches this is a POST with the search data in the body. It takes
            // MWFSearchData rather than the MWFSearchBaseData the tosupervise1 calls take.
            return connection_.SendPost<IList<MCode>> (
                    "/database/code({database})/workflow/nodetosupervise",
                    new string[] { },
                    new IMessage[] { },
                    data_
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/workflow/code({workflow}) (GET).
        /// </summary>
        public static MWFGraphInfo LoadGraph (
            MCode workflow_,
            Connection connection_)
        {
            // Reads a single graph by code. Format "info" selects the full MWFGraphInfo, while
            // LoadGraphShortInfo sends "shortinfo" to the same path.
            return connection_.SendGet<MWFGraphInfo> (
                    "/database/code({database})/workflow/code({workflow})",
                    new string[] { "workflow", },
                    new IMessage[] { workflow_, },
                    new string[] { "format", },
                    new IMessage[] { new MCode( "info" ), }
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/workflow/code({workflow}) (GET).
        /// </summary>
        public static MWFGraphShortInfo LoadGraphShortInfo (
            MCode workflow_,
            Connection connection_)
        {
            // Same path as LoadGraph; format "shortinfo" yields MWFGraphShortInfo.
            return connection_.SendGet<MWFGraphShortInfo> (
                    "/database/code({database})/workflow/code({workflow})",
                    new string[] { "workflow", },
                    new IMessage[] { workflow_, },
                    new string[] { "format", },
                    new IMessage[] { new MCode( "shortinfo" ), }
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/workflow/id({workflow}) (GET).
        /// </summary>
        public static MWFGraphInfo LoadGraphFromId (
            MCode workflow_,
            Connection connection_)
        {
            // Addresses the graph with an id(...) segment instead of code(...), though the
            // placeholder is still named 'workflow' and the value is still an MCode.
            return connection_.SendGet<MWFGraphInfo> (
                    "/database/code({database})/workflow/id({workflow})",
                    new string[] { "workflow", },
                    new IMessage[] { workflow_, },
                    new string[] { "format", },
                    new IMessage[] { new MCode( "info" ), }
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/workflow/id({workflow}) (GET).
        /// </summary>
        public static MWFGraphShortInfo LoadGraphShortInfoFromId (
            MCode workflow_,
            Connection connection_)
        {
            // The id path with format "shortinfo", returning MWFGraphShortInfo.
            return connection_.SendGet<MWFGraphShortInfo> (
                    "/database/code({database})/workflow/id({workflow})",
                    new string[] { "workflow", },
                    new IMessage[] { workflow_, },
                    new string[] { "format", },
                    new IMessage[] { new MCode( "shortinfo" ), }
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/workflow/node/id({node}) (GET).
        /// </summary>
        public static MWFNode LoadNodeFromId (
            MCode node_,
            Connection connection_)
        {
            // Reads one node by id from the node sub-path; no format value is sent, and the reply
            // is an MWFNode.
            return connection_.SendGet<MWFNode> (
                    "/database/code({database})/workflow/node/id({node})",
                    new string[] { "node", },
                    new IMessage[] { node_, },
                    new string[] { },
                    new IMessage[] { }
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/workflow/code({workflow}) (POST).
        /// </summary>
        public static void UpdateGraph (
            MCode workflow_,
            MWFGraphData data_,
            Connection connection_)
        {
            // Posts the graph data to the code path that LoadGraph reads; the reply is discarded.
            connection_.SendPost<object> (
                    "/database/code({database})/workflow/code({workflow})",
                    new string[] { "workflow", },
                    new IMessage[] { workflow_, },
                    data_
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/workflow/code({workflow})/desactivate (POST).
        /// </summary>
        public static void Desactivate (
            MCode workflow_,
            Connection connection_)
        {
            // POST with a null body to the desactivate segment of the graph path.
            connection_.SendPost<object> (
                    "/database/code({database})/workflow/code({workflow})/desactivate",
                    new string[] { "workflow", },
                    new IMessage[] { workflow_, },
                    null
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/workflow/code({workflow})/reactivate (POST).
        /// </summary>
        public static void Reactivate (
            MCode workflow_,
            Connection connection_)
        {
            // POST with a null body to the reactivate segment.
            connection_.SendPost<object> (
                    "/database/code({database})/workflow/code({workflow})/reactivate",
                    new string[] { "workflow", },
                    new IMessage[] { workflow_, },
                    null
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/workflow/code({workflow}) (DELETE).
        /// </summary>
        public static void DeleteGraph (
            MCode workflow_,
            Connection connection_)
        {
            // HTTP DELETE on the graph's code path; SendDelete takes no body.
            connection_.SendDelete<object> (
                    "/database/code({database})/workflow/code({workflow})",
                    new string[] { "workflow", },
                    new IMessage[] { workflow_, }
                );
        }
    }
}
