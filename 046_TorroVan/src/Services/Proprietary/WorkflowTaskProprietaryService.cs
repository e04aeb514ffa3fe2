/*
 * Maps workflow-task queries onto the shared ConnectionWeb under
 * /database/code({database})/workflowtask, with one call per method. Counts and searches are GETs
 * that send criteria or data as a query value, mostly beside a "format" value. A single task is
 * loaded by code, and a form definition is obtained by posting the current form.
 */
#nullable enable

namespace TorroVan.Services.Proprietary
{
   using System.Collections.Generic;
   using TorroVan.LowLevel;
   using TorroVan.Messages;

   /// <summary>
   /// Service for workflow tasks management.
   /// </summary>
   /// <seealso cref="TorroVan.Services.IWorkflowTaskService" />
   internal sealed class WorkflowTaskProprietaryService : IWorkflowTaskService
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="WorkflowTaskProprietaryService"/> class.
      /// </summary>
      /// <param name="pConnection">Connection to use to communicate with server.</param>
      public WorkflowTaskProprietaryService(ConnectionWeb pConnection)
      {
         // Stores the connection used by every method; it is not checked for null.
         this.Connection = pConnection;
      }

      /// <summary>
      /// Gets Connection instance.
      /// </summary>
      public ConnectionWeb Connection { get; }

      /// <inheritdoc />
      public MInteger CountTasks(MWFTaskSearchCriteria pCriteria)
      {
         // "format" pairs with MCode("count") and "criteria" with pCriteria by position;
         // SearchTasks reuses this query with format "info".
         return this.Connection.SendGet<MInteger>(
            "/database/code({database})/workflowtask",
            new string[0],
            new IMessage[0],
            new string[] { "format", "criteria" },
            new IMessage[] { new MCode("count"), pCriteria });
      }

      /// <inheritdoc />
      public IList<MWFTask> SearchTasks(MWFTaskSearchCriteria pCriteria)
      {
         // Same path and criteria as CountTasks, with format "info" and a list of MWFTask as the
         // reply.
         return this.Connection.SendGet<IList<MWFTask>>(
            "/database/code({database})/workflowtask",
            new string[0],
            new IMessage[0],
            new string[] { "format", "criteria" },
            new IMessage[] { new MCode("info"), pCriteria });
      }

      /// <inheritdoc />
      public IList<MCode> SearchWorkflowsHavingTasksForUser(MWFTaskSearchBaseData pData)
      {
         // This path takes its input under the "data" query name instead of "criteria"; format
         // "code" gives a list of MCode.
         return this.Connection.SendGet<IList<MCode>>(
            "/database/code({database})/workflowtask/workflow",
            new string[0],
            new IMessage[0],
            new string[] { "format", "data" },
            new IMessage[] { new MCode("code"), pData });
      }

      /// <inheritdoc />
      public MInteger CountWorkflowsHavingTasksForUser(MWFTaskSearchBaseData pData)
      {
         // Same path and data as the search above, with format "count" and an MInteger reply.
         return this.Connection.SendGet<MInteger>(
            "/database/code({database})/workflowtask/workflow",
            new string[0],
            new IMessage[0],
            new string[] { "format", "data" },
            new IMessage[] { new MCode("count"), pData });
      }

      /// <inheritdoc />
      public IList<MCode> SearchNodesHavingTasksForUser(MWFTaskSearchData pData)
      {
         // Only a "data" value is sent, with no "format", so the single name and value arrays each
         // hold one entry.
         return this.Connection.SendGet<IList<MCode>>(
            "/database/code({database})/workflowtask/node",
            new string[0],
            new IMessage[0],
            new string[] { "data" },
            new IMessage[] { pData });
      }

      /// <inheritdoc />
      public MWFTask LoadTask(MCode pWorkflowtask)
      {
         // The task code fills {workflowtask}, and no query parameters are sent.
         return this.Connection.SendGet<MWFTask>(
            "/database/code({database})/workflowtask/code({workflowtask})",
            new string[] { "workflowtask" },
            new IMessage[] { pWorkflowtask }, new string[0], new IMessage[0]);
      }

      /// <inheritdoc />
      public MWFFormDefinition AdaptWorkflowFormDefinition(MCode pWorkflowtask, MWFForm pCurrentForm)
      {
         // Posts the current form as the body to the task's /adaptformdefinition path, and the
         // reply is read as an MWFFormDefinition.
         return this.Connection.SendPost<MWFFormDefinition>(
            "/database/code({database})/workflowtask/code({workflowtask})/adaptformdefinition",
            new string[] { "workflowtask" },
            new IMessage[] { pWorkflowtask },
            pCurrentForm);
      }
   }
}
