/*
 * Maps workflow-graph operations onto the shared ConnectionWeb, with each method making one call
 * against a path under /database/code({database})/workflow. Count and search methods share a path
 * and send their criteria or data as a query value beside a "format" value (count, id, code,
 * shortinfo, info), and the generic type argument sets the type the reply is read into. A single
 * graph is addressed either by code({workflow}) or by id({workflow}), both filled from an MCode
 * parameter. Creation, updates and activation changes are POSTs whose reply is dropped.
 */
#nullable enable

namespace TorroVan.Services.Proprietary
{
   using System.Collections.Generic;
   using TorroVan.LowLevel;
   using TorroVan.Messages;

   /// <summary>
   /// Service for workflow management.
   /// </summary>
   /// <seealso cref="TorroVan.Services.IWorkflowService" />
   internal sealed class WorkflowProprietaryService : IWorkflowService
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="WorkflowProprietaryService"/> class.
      /// </summary>
      /// <param name="pConnection">Connection to use to communicate with server.</param>
      public WorkflowProprietaryService(ConnectionWeb pConnection)
      {
         // Stores the connection used by every method; a null argument is not checked here and
         // only fails at the first call.
         this.Connection = pConnection;
      }

      /// <summary>
      /// Gets Connection instance.
      /// </summary>
      public ConnectionWeb Connection { get; }

      /// <inheritdoc />
      public void CreateGraph(MWFGraphCreateData pGraph)
      {
         // Posts the creation data as the body to the collection path; the reply is typed as
         // object and dropped, so nothing about the new graph is returned.
         this.Connection.SendPost<object>(
            "/database/code({database})/workflow",
            new string[0],
            new IMessage[0],
            pGraph);
      }

      /// <inheritdoc />
      public MInteger CountGraphs(MWFGraphSearchCriteria pCriteria)
      {
         // "format" and "criteria" pair with MCode("count") and pCriteria by position. The four
         // searches below reuse this path and criteria, changing only the format value and the
         // reply type.
         return this.Connection.SendGet<MInteger>(
            "/database/code({database})/workflow",
            new string[0],
            new IMessage[0],
            new string[] { "format", "criteria" },
            new IMessage[] { new MCode("count"), pCriteria });
      }

      /// <inheritdoc />
      public IList<MCode> SearchGraphIds(MWFGraphSearchCriteria pCriteria)
      {
         // format "id", with the reply read as a list of MCode.
         return this.Connection.SendGet<IList<MCode>>(
            "/database/code({database})/workflow",
            new string[0],
            new IMessage[0],
            new string[] { "format", "criteria" },
            new IMessage[] { new MCode("id"), pCriteria });
      }

      /// <inheritdoc />
      public IList<MCode> SearchGraphCodes(MWFGraphSearchCriteria pCriteria)
      {
         // format "code" on the same path, also read as a list of MCode; only the format value
         // tells this apart from SearchGraphIds.
         return this.Connection.SendGet<IList<MCode>>(
            "/database/code({database})/workflow",
            new string[0],
            new IMessage[0],
            new string[] { "format", "criteria" },
            new IMessage[] { new MCode("code"), pCriteria });
      }

      /// <inheritdoc />
      public IList<MWFGraphShortInfo> SearchGraphShortInfo(MWFGraphSearchCriteria pCriteria)
      {
         // format "shortinfo", with the reply read as a list of MWFGraphShortInfo.
         return this.Connection.SendGet<IList<MWFGraphShortInfo>>(
            "/database/code({database})/workflow",
            new string[0],
            new IMessage[0],
            new string[] { "format", "criteria" },
            new IMessage[] { new MCode("shortinfo"), pCriteria });
      }

      /// <inheritdoc />
      public IList<MWFGraphInfo> SearchGraph(MWFGraphSearchCriteria pCriteria)
      {
         // format "info", with the reply read as a list of MWFGraphInfo.
         return this.Connection.SendGet<IList<MWFGraphInfo>>(
            "/database/code({database})/workflow",
            new string[0],
            new IMessage[0],
            new string[] { "format", "criteria" },
            new IMessage[] { new MCode("info"), pCriteria });
      }

      /// <inheritdoc />
      public MInteger CountWorkflowsToSupervise(MWFSearchBaseData pData)
      {
         // The supervision count and search use the same path and send their data under the
         // "data" query name rather than "criteria".
         return this.Connection.SendGet<MInteger>(
            "/database/code({database})/workflow/tosupervise1",
            new string[0],
            new IMessage[0],
            new string[] { "format", "data" },
            new IMessage[] { new MCode("count"), pData });
      }

      /// <inheritdoc />
      public IList<MCode> SearchWorkflowsToSupervise(MWFSearchBaseData pData)
      {
         // Same path and "data" query name as CountWorkflowsToSupervise, with format "code" and a
         // list of MCode as the reply.
         return this.Connection.SendGet<IList<MCode>>(
            "/database/code({database})/workflow/tosupervise1",
            new string[0],
            new IMessage[0],
            new string[] { "format", "data" },
            new IMessage[] { new MCode("code"), pData });
      }

      /// <inheritdoc />
      public IList<MCode> SearchNodesToSupervise(MWFSearchData pData)
      {
         // Unlike the two supervision calls above, the node search is a POST with the data as the
         // body.
         return this.Connection.SendPost<IList<MCode>>(
            "/database/code({database})/workflow/nodetosupervise",
            new string[0],
            new IMessage[0],
            pData);
      }

      /// <inheritdoc />
      public MWFGraphInfo LoadGraph(MCode pWorkflow)
      {
         // "workflow" matches the {workflow} placeholder, so pWorkflow's code fills code(...);
         // format "info" gives the full MWFGraphInfo.
         return this.Connection.SendGet<MWFGraphInfo>(
            "/database/code({database})/workflow/code({workflow})",
            new string[] { "workflow" },
            new IMessage[] { pWorkflow },
            new string[] { "format" },
            new IMessage[] { new MCode("info") });
      }

      /// <inheritdoc />
      public MWFGraphShortInfo LoadGraphShortInfo(MCode pWorkflow)
      {
         // Same path as LoadGraph, with format "shortinfo" and an MWFGraphShortInfo reply.
         return this.Connection.SendGet<MWFGraphShortInfo>(
            "/database/code({database})/workflow/code({workflow})",
            new string[] { "workflow" },
            new IMessage[] { pWorkflow },
            new string[] { "format" },
            new IMessage[] { new MCode("shortinfo") });
      }

      /// <inheritdoc />
      public MWFGraphInfo LoadGraphFromId(MCode pWorkflow)
      {
         // Same as LoadGraph, but the path wraps the value in id(...) instead of code(...), so
         // pWorkflow is sent under the id form.
         return this.Connection.SendGet<MWFGraphInfo>(
            "/database/code({database})/workflow/id({workflow})",
            new string[] { "workflow" },
            new IMessage[] { pWorkflow },
            new string[] { "format" },
            new IMessage[] { new MCode("info") });
      }

      /// <inheritdoc />
      public MWFGraphShortInfo LoadGraphShortInfoFromId(MCode pWorkflow)
      {
         // The id(...) form of LoadGraphShortInfo.
         return this.Connection.SendGet<MWFGraphShortInfo>(
            "/database/code({database})/workflow/id({workflow})",
            new string[] { "workflow" },
            new IMessage[] { pWorkflow },
            new string[] { "format" },
            new IMessage[] { new MCode("shortinfo") });
      }

      /// <inheritdoc />
      public MWFNode LoadNodeFromId(MCode pNode)
      {
         // The path uses id({node}) and passes no format, so the reply is read directly as
         // MWFNode.
         return this.Connection.SendGet<MWFNode>(
            "/database/code({database})/workflow/node/id({node})",
            new string[] { "node" },
            new IMessage[] { pNode }, new string[0], new IMessage[0]);
      }

      /// <inheritdoc />
      public void UpdateGraph(MCode pWorkflow, MWFGraphData pData)
      {
         // Posts the graph data as the body to the graph's own code path, which is the same path
         // that LoadGraph reads and DeleteGraph deletes.
         this.Connection.SendPost<object>(
            "/database/code({database})/workflow/code({workflow})",
            new[] { "workflow" },
            new IMessage[] { pWorkflow },
            pData);
      }

      /// <inheritdoc />
      public void Desactivate(MCode pWorkflow)
      {
         // The action is carried by the /desactivate path, so the body is null and the reply is
         // dropped.
         this.Connection.SendPost<object>(
             "/database/code({database})/workflow/code({workflow})/desactivate",
             new[] { "workflow" },
             new IMessage[] { pWorkflow },
             null);
      }

      /// <inheritdoc />
      public void Reactivate(MCode pWorkflow)
      {
         // The counterpart of Desactivate on the /reactivate path, also with a null body.
         this.Connection.SendPost<object>(
             "/database/code({database})/workflow/code({workflow})/reactivate",
             new[] { "workflow" },
             new IMessage[] { pWorkflow },
             null);
      }

      /// <inheritdoc />
      public void DeleteGraph(MCode pWorkflow)
      {
         // DELETE on the graph's code path with no query or body.
         this.Connection.SendDelete<object>(
             "/database/code({database})/workflow/code({workflow})",
             new[] { "workflow" },
             new IMessage[] { pWorkflow });
      }
   }
}
