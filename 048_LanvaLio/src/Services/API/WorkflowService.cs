/*
 * Wraps the workflow-graph endpoints of a remote API as typed calls, each of which builds a path
 * template, binds placeholder names to values and hands the request to the shared IConnection.
 * Every operation comes as a blocking method and an Async twin that send the same verb, path and
 * arguments. The graph collection path is reused for counting and several search shapes, which
 * differ only in the "format" query value. A single graph is addressed either through a code(...)
 * or an id(...) segment. The class holds no state beyond the connection, so calls need no
 * particular order.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using LanvaLio.Connection;
using LanvaLio.Messages;

namespace LanvaLio.Services.API
{
    /// <summary>
    /// No method here checks its arguments or looks at the reply, so whatever the connection does
    /// with a null argument or a failed request is exactly what callers of this class see.
    /// </summary>
    internal sealed class WorkflowService : IWorkflowService, IService
    {
        /// <summary>
        /// The connection is stored as given, with no null check; a null here only surfaces later,
        /// as a NullReferenceException on the first request.
        /// </summary>
        public WorkflowService(IConnection pConnection)
        {
            Connection = pConnection;
        }

        /// <summary>
        /// Read-only after construction, so every request from one instance goes through the same
        /// connection.
        /// </summary>
        public IConnection Connection { get; }

        /// <summary>
        /// Posts the new graph as the body to the collection path; the reply is typed as Object and
        /// discarded, so the caller gets nothing back about the created graph.
        /// </summary>
        public void CreateGraph(MWFGraphCreateData pGraph)
        {
            Connection.SendPost<Object>("/database/code({database})/workflow", new String[0], new IMessage[0], pGraph);
        }

        /// <summary>
        /// Hands back the connection's task directly without awaiting it, and its Object result is
        /// discarded just as in CreateGraph.
        /// </summary>
        public Task CreateGraphAsync(MWFGraphCreateData pGraph)
        {
            return Connection.SendPostAsync<Object>("/database/code({database})/workflow", new String[0], new IMessage[0], pGraph);
        }

        /// <summary>
        /// Counting and the four searches below share this path and the "criteria" value; only
        /// "format" changes: "count" yields an MInteger, "id" and "code" yield code lists, and
        /// "shortinfo" and "info" yield graph records. Query names and values are kept as parallel
        /// arrays, so a new parameter goes into both at the same position.
        /// </summary>
        public MInteger CountGraphs(MWFGraphSearchCriteria pCriteria)
        {
            return Connection.SendGet<MInteger>("/database/code({database})/workflow", new String[0], new IMessage[0],
                new String[] { "format", "criteria" },
                new IMessage[] { new MCode("count"), pCriteria });
        }
        /// <summary>
        /// Sends the same count request as CountGraphs and returns the connection's task unawaited.
        /// </summary>
        public Task<MInteger> CountGraphsAsync(MWFGraphSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<MInteger>("/database/code({database})/workflow", new String[0], new IMessage[0],
                new String[] { "format", "criteria" },
                new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Both "id" and "code" come back as IList&lt;MCode&gt;, so the result type does not tell
        /// them apart; the ids fit the id(...) segment of LoadGraphFromId and the codes fit the
        /// code(...) segment of LoadGraph.
        /// </summary>
        public IList<MCode> SearchGraphIds(MWFGraphSearchCriteria pCriteria)
        {
            return Connection.SendGet<IList<MCode>>("/database/code({database})/workflow", new String[0], new IMessage[0],
                new String[] { "format", "criteria" },
                new IMessage[] { new MCode("id"), pCriteria });
        }

        public Task<IList<MCode>> SearchGraphIdsAsync(MWFGraphSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<IList<MCode>>("/database/code({database})/workflow", new String[0], new IMessage[0],
                new String[] { "format", "criteria" },
                new IMessage[] { new MCode("id"), pCriteria });
        }

        /// <summary>
        /// Identical to SearchGraphIds apart from the "code" format value.
        /// </summary>
        public IList<MCode> SearchGraphCodes(MWFGraphSearchCriteria pCriteria)
        {
            return Connection.SendGet<IList<MCode>>("/database/code({database})/workflow", new String[0], new IMessage[0],
                new String[] { "format", "criteria" },
                new IMessage[] { new MCode("code"), pCriteria });
        }

        public Task<IList<MCode>> SearchGraphCodesAsync(MWFGraphSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<IList<MCode>>("/database/code({database})/workflow", new String[0], new IMessage[0],
                new String[] { "format", "criteria" },
                new IMessage[] { new MCode("code"), pCriteria });
        }

        /// <summary>
        /// Same request as SearchGraph except for "format", trading the full MWFGraphInfo for the
        /// shorter MWFGraphShortInfo.
        /// </summary>
        public IList<MWFGraphShortInfo> SearchGraphShortInfo(MWFGraphSearchCriteria pCriteria)
        {
            return Connection.SendGet<IList<MWFGraphShortInfo>>("/database/code({database})/workflow", new String[0], new IMessage[0],
                new String[] { "format", "criteria" },
                new IMessage[] { new MCode("shortinfo"), pCriteria });
        }

        public Task<IList<MWFGraphShortInfo>> SearchGraphShortInfoAsync(MWFGraphSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<IList<MWFGraphShortInfo>>("/database/code({database})/workflow", new String[0], new IMessage[0],
                new String[] { "format", "criteria" },
                new IMessage[] { new MCode("shortinfo"), pCriteria });
        }

        /// <summary>
        /// With "info" each match comes back as a full MWFGraphInfo, the same type LoadGraph
        /// returns for one graph.
        /// </summary>
        public IList<MWFGraphInfo> SearchGraph(MWFGraphSearchCriteria pCriteria)
        {
            return Connection.SendGet<IList<MWFGraphInfo>>("/database/code({database})/workflow", new String[0], new IMessage[0],
                new String[] { "format", "criteria" },
                new IMessage[] { new MCode("info"), pCriteria });
        }

        public Task<IList<MWFGraphInfo>> SearchGraphAsync(MWFGraphSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<IList<MWFGraphInfo>>("/database/code({database})/workflow", new String[0], new IMessage[0],
                new String[] { "format", "criteria" },
                new IMessage[] { new MCode("info"), pCriteria });
        }

        public MInteger CountWorkflowsToSupervise(MWFSearchBaseData pData)
        {
            // The count and the code search for supervision use the same path ("tosupervise1")
            // and differ only in "format". Both send the search data under the query name "data"
            // rather than "criteria".
            return Connection.SendGet<MInteger>("/database/code({database})/workflow/tosupervise1", new String[0], new IMessage[0],
                new String[] { "format", "data" },
                new IMessage[] { new MCode("count"), pData });
        }

        public Task<MInteger> CountWorkflowsToSuperviseAsync(MWFSearchBaseData pData)
        {
            return Connection.SendGetAsync<MInteger>("/database/code({database})/workflow/tosupervise1", new String[0], new IMessage[0],
                new String[] { "format", "data" },
                new IMessage[] { new MCode("count"), pData });
        }

        public IList<MCode> SearchWorkflowsToSupervise(MWFSearchBaseData pData)
        {
            // This returns codes ("format" is "code"), over the path CountWorkflowsToSupervise
            // counts.
            return Connection.SendGet<IList<MCode>>("/database/code({database})/workflow/tosupervise1", new String[0], new IMessage[0],
                new String[] { "format", "data" },
                new IMessage[] { new MCode("code"), pData });
        }

        public Task<IList<MCode>> SearchWorkflowsToSuperviseAsync(MWFSearchBaseData pData)
        {
            return Connection.SendGetAsync<IList<MCode>>("/database/code({database})/workflow/tosupervise1", new String[0], new IMessage[0],
                new String[] { "format", "data" },
                new IMessage[] { new MCode("code"), pData });
        }

        /// <summary>
        /// Unlike the tosupervise1 searches this is a POST, with the search data as the body and no
        /// "format" query, and the reply is read as node codes.
        /// </summary>
        public IList<MCode> SearchNodesToSupervise(MWFSearchData pData)
        {
            return Connection.SendPost<IList<MCode>>("/database/code({database})/workflow/nodetosupervise", new String[0], new IMessage[0], pData);
        }

        public Task<IList<MCode>> SearchNodesToSuperviseAsync(MWFSearchData pData)
        {
            return Connection.SendPostAsync<IList<MCode>>("/database/code({database})/workflow/nodetosupervise", new String[0], new IMessage[0], pData);
        }

        /// <summary>
        /// The "workflow" name binds pWorkflow into the {workflow} placeholder, and "format"
        /// selects the full record; LoadGraphShortInfo sends the same path with "shortinfo"
        /// instead.
        /// </summary>
        public MWFGraphInfo LoadGraph(MCode pWorkflow)
        {
            return Connection.SendGet<MWFGraphInfo>("/database/code({database})/workflow/code({workflow})", new String[] { "workflow" }, new IMessage[] { pWorkflow },
                new String[] { "format" },
                new IMessage[] { new MCode("info") });
        }

        public Task<MWFGraphInfo> LoadGraphAsync(MCode pWorkflow)
        {
            return Connection.SendGetAsync<MWFGraphInfo>("/database/code({database})/workflow/code({workflow})", new String[] { "workflow" }, new IMessage[] { pWorkflow },
                new String[] { "format" },
                new IMessage[] { new MCode("info") });
        }

        public MWFGraphShortInfo LoadGraphShortInfo(MCode pWorkflow)
        {
            return Connection.SendGet<MWFGraphShortInfo>("/database/code({database})/workflow/code({workflow})", new String[] { "workflow" }, new IMessage[] { pWorkflow },
                new String[] { "format" },
                new IMessage[] { new MCode("shortinfo") });
        }

        public Task<MWFGraphShortInfo> LoadGraphShortInfoAsync(MCode pWorkflow)
        {
            return Connection.SendGetAsync<MWFGraphShortInfo>("/database/code({database})/workflow/code({workflow})", new String[] { "workflow" }, new IMessage[] { pWorkflow },
                new String[] { "format" },
                new IMessage[] { new MCode("shortinfo") });
        }

        /// <summary>
        /// Same as LoadGraph except that the value goes into an id(...) segment, so an id such as
        /// one from SearchGraphIds belongs here even though codes share the MCode type.
        /// </summary>
        public MWFGraphInfo LoadGraphFromId(MCode pWorkflow)
        {
            return Connection.SendGet<MWFGraphInfo>("/database/code({database})/workflow/id({workflow})", new String[] { "workflow" }, new IMessage[] { pWorkflow },
                new String[] { "format" },
                new IMessage[] { new MCode("info") });
        }

        public Task<MWFGraphInfo> LoadGraphFromIdAsync(MCode pWorkflow)
        {
            return Connection.SendGetAsync<MWFGraphInfo>("/database/code({database})/workflow/id({workflow})", new String[] { "workflow" }, new IMessage[] { pWorkflow },
                new String[] { "format" },
                new IMessage[] { new MCode("info") });
        }

        public MWFGraphShortInfo LoadGraphShortInfoFromId(MCode pWorkflow)
        {
            return Connection.SendGet<MWFGraphShortInfo>("/database/code({database})/workflow/id({workflow})", new String[] { "workflow" }, new IMessage[] { pWorkflow },
                new String[] { "format" },
                new IMessage[] { new MCode("shortinfo") });
        }

        public Task<MWFGraphShortInfo> LoadGraphShortInfoFromIdAsync(MCode pWorkflow)
        {
            return Connection.SendGetAsync<MWFGraphShortInfo>("/database/code({database})/workflow/id({workflow})", new String[] { "workflow" }, new IMessage[] { pWorkflow },
                new String[] { "format" },
                new IMessage[] { new MCode("shortinfo") });
        }

        public MWFNode LoadNodeFromId(MCode pNode)
        {
            // The node value is placed inside an id(...) segment, as the method name says
            // FromId. Empty name and value arrays mean no query string is sent.
            return Connection.SendGet<MWFNode>("/database/code({database})/workflow/node/id({node})", new String[] { "node" }, new IMessage[] { pNode }, new String[0], new IMessage[0]);
        }

        public Task<MWFNode> LoadNodeFromIdAsync(MCode pNode)
        {
            return Connection.SendGetAsync<MWFNode>("/database/code({database})/workflow/node/id({node})", new String[] { "node" }, new IMessage[] { pNode }, new String[0], new IMessage[0]);
        }

        /// <summary>
        /// Updating posts to the same code(...) path that LoadGraph reads and DeleteGraph deletes,
        /// so the verb alone separates the three; the body is an MWFGraphData, not the
        /// MWFGraphCreateData that CreateGraph sends.
        /// </summary>
        public void UpdateGraph(MCode pWorkflow, MWFGraphData pData)
        {
            Connection.SendPost<Object>("/database/code({database})/workflow/code({workflow})", new String[] { "workflow" }, new IMessage[] { pWorkflow }, pData);
        }

        public Task UpdateGraphAsync(MCode pWorkflow, MWFGraphData pData)
        {
            return Connection.SendPostAsync<Object>("/database/code({database})/workflow/code({workflow})", new String[] { "workflow" }, new IMessage[] { pWorkflow }, pData);
        }

        /// <summary>
        /// Sends a null body, so the action is carried entirely by the desactivate segment after
        /// the graph code.
        /// </summary>
        public void Desactivate(MCode pWorkflow)
        {
            Connection.SendPost<Object>("/database/code({database})/workflow/code({workflow})/desactivate", new String[] { "workflow" }, new IMessage[] { pWorkflow }, null);
        }

        public Task DesactivateAsync(MCode pWorkflow)
        {
            return Connection.SendPostAsync<Object>("/database/code({database})/workflow/code({workflow})/desactivate", new String[] { "workflow" }, new IMessage[] { pWorkflow }, null);
        }

        /// <summary>
        /// Mirror of Desactivate; the two requests differ only in the final path segment.
        /// </summary>
        public void Reactivate(MCode pWorkflow)
        {
            Connection.SendPost<Object>("/database/code({database})/workflow/code({workflow})/reactivate", new String[] { "workflow" }, new IMessage[] { pWorkflow }, null);
        }

        public Task ReactivateAsync(MCode pWorkflow)
        {
            return Connection.SendPostAsync<Object>("/database/code({database})/workflow/code({workflow})/reactivate", new String[] { "workflow" }, new IMessage[] { pWorkflow }, null);
        }

        /// <summary>
        /// Takes no body and no query; only the graph code is bound into the path.
        /// </summary>
        public void DeleteGraph(MCode pWorkflow)
        {
            Connection.SendDelete<Object>("/database/code({database})/workflow/code({workflow})", new String[] { "workflow" }, new IMessage[] { pWorkflow });
        }

        public Task DeleteGraphAsync(MCode pWorkflow)
        {
            return Connection.SendDeleteAsync<Object>("/database/code({database})/workflow/code({workflow})", new String[] { "workflow" }, new IMessage[] { pWorkflow });
        }
    }
}
