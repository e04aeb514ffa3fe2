/*
 * Maps each workflow-execution operation onto one call of the shared ConnectionWeb, built from a
 * path template under /database/code({database})/workflowexecution, the names and values that fill
 * its placeholders, and then either query parameters (GET), a message body (POST) or nothing more
 * (DELETE). Count and search operations use one collection path and differ only in the "format"
 * query value (count, id, shortinfo, info) sent beside the criteria. The generic type argument
 * names the type the reply is read into. Operations on a single execution put its MCode in the
 * {workflowexecution} placeholder.
 */
#nullable enable

namespace TorroVan.Services.Proprietary
{
   using System.Collections.Generic;
   using TorroVan.LowLevel;
   using TorroVan.Messages;

   /// <summary>
   /// Service for workflow execution management.
   /// </summary>
   /// <seealso cref="TorroVan.Services.IWorkflowExecutionService" />
   internal sealed class WorkflowExecutionProprietaryService : IWorkflowExecutionService
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="WorkflowExecutionProprietaryService"/> class.
      /// </summary>
      /// <param name="pConnection">Connection to use to communicate with server.</param>
      public WorkflowExecutionProprietaryService(ConnectionWeb pConnection)
      {
         // Stores the connection used by every method; there is no null check, so a null argument
         // only shows up as a failure at the first call.
         this.Connection = pConnection;
      }

      /// <summary>
      /// Gets Connection instance.
      /// </summary>
      public ConnectionWeb Connection { get; }

      /// <inheritdoc />
      public MCode StartExecution(MCode pWorkflow)
      {
         // Posts the workflow code as the body to the collection path. Only {database} appears in
         // the template, so both placeholder arrays are empty, and the reply is read back as an
         // MCode.
         return this.Connection.SendPost<MCode>(
            "/database/code({database})/workflowexecution",
            new string[0],
            new IMessage[0],
            pWorkflow);
      }

      /// <inheritdoc />
      public MInteger CountExecutions(MWFExecutionSearchCriteria pCriteria)
      {
         // The query names and values are given in matching order, so "format" pairs with
         // MCode("count") and "criteria" with pCriteria. The search methods below reuse this path
         // and criteria and change only the format value and the reply type.
         return this.Connection.SendGet<MInteger>(
            "/database/code({database})/workflowexecution",
            new string[0],
            new IMessage[0],
            new string[] { "format", "criteria" },
            new IMessage[] { new MCode("count"), pCriteria });
      }

      /// <inheritdoc />
      public IList<MCode> SearchExecutionId(MWFExecutionSearchCriteria pCriteria)
      {
         // format "id" with the same criteria as CountExecutions, with the reply read as a list of
         // MCode.
         return this.Connection.SendGet<IList<MCode>>(
            "/database/code({database})/workflowexecution",
            new string[0],
            new IMessage[0],
            new string[] { "format", "criteria" },
            new IMessage[] { new MCode("id"), pCriteria });
      }

      /// <inheritdoc />
      public IList<MWFExecutionShortInfo> SearchExecutionShortInfo(MWFExecutionSearchCriteria pCriteria)
      {
         // format "shortinfo", with the reply read as a list of MWFExecutionShortInfo.
         return this.Connection.SendGet<IList<MWFExecutionShortInfo>>(
            "/database/code({database})/workflowexecution",
            new string[0],
            new IMessage[0],
            new string[] { "format", "criteria" },
            new IMessage[] { new MCode("shortinfo"), pCriteria });
      }

      /// <inheritdoc />
      public IList<MWFExecution> SearchExecutionInfo(MWFExecutionSearchCriteria pCriteria)
      {
         // format "info", with the reply read as a list of full MWFExecution objects.
         return this.Connection.SendGet<IList<MWFExecution>>(
            "/database/code({database})/workflowexecution",
            new string[0],
            new IMessage[0],
            new string[] { "format", "criteria" },
            new IMessage[] { new MCode("info"), pCriteria });
      }

      /// <inheritdoc />
      public MCode StartExecutionForObject(MWFStartExecutionData pData)
      {
         // Unlike StartExecution, this posts an MWFStartExecutionData body to the /start sub-path
         // instead of a bare workflow code.
         return this.Connection.SendPost<MCode>(
            "/database/code({database})/workflowexecution/start",
            new string[0],
            new IMessage[0],
            pData);
      }

      /// <inheritdoc />
      public IList<MCode> SearchWorkflowStartedByCurrentUser(MWFSearchBaseData pData)
      {
         // This search is sent as a POST with the data as the body, not as a query value like the
         // GETs above.
         return this.Connection.SendPost<IList<MCode>>(
            "/database/code({database})/workflowexecution/workflows",
            new string[0],
            new IMessage[0],
            pData);
      }

      /// <inheritdoc />
      public MWFExecutionShortInfo LoadExecutionShortInfo(MCode pWorkflowexecution)
      {
         // pWorkflowexecution fills {workflowexecution}, because the single name
         // "workflowexecution" matches the placeholder text, and format "shortinfo" selects the
         // short reply type.
         return this.Connection.SendGet<MWFExecutionShortInfo>(
            "/database/code({database})/workflowexecution/code({workflowexecution})",
            new [] { "workflowexecution" },
            new IMessage[] { pWorkflowexecution },
            new string[] { "format" },
            new IMessage[] { new MCode("shortinfo") });
      }

      /// <inheritdoc />
      public MWFExecution LoadExecution(MCode pWorkflowexecution)
      {
         // Same path and placeholder as LoadExecutionShortInfo; only format "info" and the
         // MWFExecution reply type differ.
         return this.Connection.SendGet<MWFExecution>(
            "/database/code({database})/workflowexecution/code({workflowexecution})",
            new[] { "workflowexecution" },
            new IMessage[] { pWorkflowexecution },
            new string[] { "format" },
            new IMessage[] { new MCode("info") });
      }

      /// <inheritdoc />
      public void RetryExecution(MCode pWorkflowexecution)
      {
         // Sent as a GET with empty query arrays, and the path uses retry({workflowexecution})
         // instead of code(...). The reply is typed as object and dropped.
         this.Connection.SendGet<object>(
             "/database/code({database})/workflowexecution/retry({workflowexecution})",
             new[] { "workflowexecution" },
             new IMessage[] { pWorkflowexecution }, new string[0], new IMessage[0]);
      }

      /// <inheritdoc />
      public void UpdateForm(MCode pWorkflowexecution, MWFForm pData)
      {
         // Posts the form as the body to the /updateform sub-path of the execution, and the reply
         // is dropped.
         this.Connection.SendPost<object>(
            "/database/code({database})/workflowexecution/code({workflowexecution})/updateform",
            new[] { "workflowexecution" },
            new IMessage[] { pWorkflowexecution },
            pData);
      }

      /// <inheritdoc />
      public void CancelExecution(MCode pWorkflowexecution)
      {
         // The action is carried entirely by the /cancel path, so the body is null.
         this.Connection.SendPost<object>(
            "/database/code({database})/workflowexecution/code({workflowexecution})/cancel",
            new[] { "workflowexecution" },
            new IMessage[] { pWorkflowexecution },
            null);
      }

      /// <inheritdoc />
      public void DetachObjectFromExecution(MCode pWorkflowexecution)
      {
         // Like CancelExecution: the /detachobject path carries the action and the body is null.
         this.Connection.SendPost<object>(
             "/database/code({database})/workflowexecution/code({workflowexecution})/detachobject",
             new[] { "workflowexecution" },
             new IMessage[] { pWorkflowexecution },
             null);
      }

      /// <inheritdoc />
      public void AttachObjectToExecution(MCode pWorkflowexecution, MCode pObjectId)
      {
         // Two placeholders: the names and values are listed in the same order, so
         // "workflowexecution" gets pWorkflowexecution and "objectId" gets pObjectId. Reordering
         // only one array would put the object code in the execution slot.
         this.Connection.SendPost<object>(
             "/database/code({database})/workflowexecution/code({workflowexecution})/attachobject/code({objectId})",
             new[] { "workflowexecution", "objectId" },
             new IMessage[] { pWorkflowexecution, pObjectId },
             null);
      }

      /// <inheritdoc />
      public void DeleteExecution(MCode pWorkflowexecution)
      {
         // SendDelete takes only path arguments, with no query parameters or body.
         this.Connection.SendDelete<object>(
             "/database/code({database})/workflowexecution/code({workflowexecution})",
             new[] { "workflowexecution" },
             new IMessage[] { pWorkflowexecution });
      }

      /// <inheritdoc />
      public void ForceDeleteExecution(MCode pWorkflowexecution)
      {
         // Same as DeleteExecution except for the /force suffix on the path.
         this.Connection.SendDelete<object>(
             "/database/code({database})/workflowexecution/code({workflowexecution})/force",
             new[] { "workflowexecution" },
             new IMessage[] { pWorkflowexecution });
      }
   }
}
