/*
 * Exposes the server's workflow execution operations as static methods, each building one request
 * through the caller's connection and returning the decoded reply or nothing. All calls work under
 * one execution path. Reads on that path choose the reply shape through a format query value.
 * Actions on a single execution put its code into the path and add an action segment. No state is
 * kept between calls, so the same connection can be passed to any of them in any order.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using TorroVan.LowLevel;
using TorroVan.Types;
using TorroVan.Services;
namespace TorroVan.Services.API
{
	/// <summary>
	/// WorkflowExecution REST service.
	/// </summary>
	public class WorkflowExecution
	{
		/// <summary>
		/// Private, so the class is never instantiated; it only groups static calls.
		/// </summary>
		private WorkflowExecution()
		{
		}

		///
		/// <summary>
		/// Start execution 
		/// </summary>
		public static TorroVan.Messages.MCode StartExecution( TorroVan.Messages.MCode workflow_, TorroVan.LowLevel.Connection connection_)
		{
			// Posts the bare workflow code as the body to the collection path and reads the reply
			// as a code, the same message type the per-execution methods below take in their path.
			return connection_.SendPost<TorroVan.Messages.MCode>("/database/code({database})/workflowexecution", new string[] {}, new TorroVan.LowLevel.IMessage[] {}, workflow_);
		}

		///
		/// <summary>
		/// Count workflow executions matching with the given search criteria 
		/// </summary>
		public static TorroVan.Messages.MInteger CountExecutions( TorroVan.Messages.MWFExecutionSearchCriteria criteria_, TorroVan.LowLevel.Connection connection_)
		{
			// The four criteria reads share this path and criteria and differ only in format and
			// return type: count gives an integer, id gives a list of codes, shortinfo gives short
			// records and info gives full execution records.
			return connection_.SendGet<TorroVan.Messages.MInteger>("/database/code({database})/workflowexecution", new string[] {}, new TorroVan.LowLevel.IMessage[] {}, new string[] {"format", "criteria"}, new TorroVan.LowLevel.IMessage[] {new TorroVan.Messages.MCode("count"), criteria_});
		}

		///
		/// <summary>
		/// Search workflow executions ids matching with the given search criteria 
		/// </summary>
		public static System.Collections.Generic.IList<TorroVan.Messages.MCode> SearchExecutionId( TorroVan.Messages.MWFExecutionSearchCriteria criteria_, TorroVan.LowLevel.Connection connection_)
		{
			// Format id returns only codes, each of which LoadExecution or LoadExecutionShortInfo
			// can take one at a time.
			return connection_.SendGet<System.Collections.Generic.IList<TorroVan.Messages.MCode>>("/database/code({database})/workflowexecution", new string[] {}, new TorroVan.LowLevel.IMessage[] {}, new string[] {"format", "criteria"}, new TorroVan.LowLevel.IMessage[] {new TorroVan.Messages.MCode("id"), criteria_});
		}

		///
		/// <summary>
		/// Search workflow executions short infos matching with the given search criteria 
		/// </summary>
		public static System.Collections.Generic.IList<TorroVan.Messages.MWFExecutionShortInfo> SearchExecutionShortInfo( TorroVan.Messages.MWFExecutionSearchCriteria criteria_, TorroVan.LowLevel.Connection connection_)
		{
			// Format shortinfo yields the same short record type that LoadExecutionShortInfo
			// returns for a single code.
			return connection_.SendGet<System.Collections.Generic.IList<TorroVan.Messages.MWFExecutionShortInfo>>("/database/code({database})/workflowexecution", new string[] {}, new TorroVan.LowLevel.IMessage[] {}, new string[] {"format", "criteria"}, new TorroVan.LowLevel.IMessage[] {new TorroVan.Messages.MCode("shortinfo"), criteria_});
		}

		///
		/// <summary>
		/// Search workflow executions matching with the given search criteria 
		/// </summary>
		public static System.Collections.Generic.IList<TorroVan.Messages.MWFExecution> SearchExecutionInfo( TorroVan.Messages.MWFExecutionSearchCriteria criteria_, TorroVan.LowLevel.Connection connection_)
		{
			// Format info yields full execution records, the type LoadExecution returns.
			return connection_.SendGet<System.Collections.Generic.IList<TorroVan.Messages.MWFExecution>>("/database/code({database})/workflowexecution", new string[] {}, new TorroVan.LowLevel.IMessage[] {}, new string[] {"format", "criteria"}, new TorroVan.LowLevel.IMessage[] {new TorroVan.Messages.MCode("info"), criteria_});
		}

		///
		/// <summary>
		/// Start execution for with data
		/// </summary>
		public static TorroVan.Messages.MCode StartExecutionForObject( TorroVan.Messages.MWFStartExecutionData data_, TorroVan.LowLevel.Connection connection_)
		{
			// Posts a start-data body to the start sub-path, unlike StartExecution, which posts a
			// bare workflow code; the reply is again a single code.
			return connection_.SendPost<TorroVan.Messages.MCode>("/database/code({database})/workflowexecution/start", new string[] {}, new TorroVan.LowLevel.IMessage[] {}, data_);
		}

		///
		/// <summary>
		/// Search workflow started by current user 
		/// </summary>
		public static System.Collections.Generic.IList<TorroVan.Messages.MCode> SearchWorkflowStartedByCurrentUser( TorroVan.Messages.MWFSearchBaseData data_, TorroVan.LowLevel.Connection connection_)
		{
			// A POST with the search data as the body, unlike the criteria searches above, which
			// send their criteria as a GET query value.
			return connection_.SendPost<System.Collections.Generic.IList<TorroVan.Messages.MCode>>("/database/code({database})/workflowexecution/workflows", new string[] {}, new TorroVan.LowLevel.IMessage[] {}, data_);
		}

		///
		/// <summary>
		/// Load workflow execution short info by code 
		/// </summary>
		public static TorroVan.Messages.MWFExecutionShortInfo LoadExecutionShortInfo( TorroVan.Messages.MCode workflowexecution_, TorroVan.LowLevel.Connection connection_)
		{
			// Per-execution reads put the code in the path and still send a format value. It is
			// shortinfo here and info in LoadExecution, on the identical path.
			return connection_.SendGet<TorroVan.Messages.MWFExecutionShortInfo>("/database/code({database})/workflowexecution/code({workflowexecution})", new string[] {"workflowexecution"}, new TorroVan.LowLevel.IMessage[] {workflowexecution_}, new string[] {"format"}, new TorroVan.LowLevel.IMessage[] {new TorroVan.Messages.MCode("shortinfo")});
		}

		///
		/// <summary>
		/// Load workflow execution by code 
		/// </summary>
		public static TorroVan.Messages.MWFExecution LoadExecution( TorroVan.Messages.MCode workflowexecution_, TorroVan.LowLevel.Connection connection_)
		{
			return connection_.SendGet<TorroVan.Messages.MWFExecution>("/database/code({database})/workflowexecution/code({workflowexecution})", new string[] {"workflowexecution"}, new TorroVan.LowLevel.IMessage[] {workflowexecution_}, new string[] {"format"}, new TorroVan.LowLevel.IMessage[] {new TorroVan.Messages.MCode("info")});
		}

		///
		/// <summary>
		/// Retry node execution for an error 
		/// </summary>
		public static TorroVan.Messages.MBool RetryNode( TorroVan.Messages.MCode activeTaskId_, TorroVan.LowLevel.Connection connection_)
		{
			// Sent as a GET with the active task code in a retry(...) segment and no query values;
			// the reply is read as a boolean message.
			return connection_.SendGet<TorroVan.Messages.MBool>("/database/code({database})/workflowexecution/retry({activeTaskId})", new string[] {"activeTaskId"}, new TorroVan.LowLevel.IMessage[] {activeTaskId_}, new string[] {}, new TorroVan.LowLevel.IMessage[] {});
		}

		///
		/// <summary>
		/// Update the form of an execution 
		/// </summary>
		public static void UpdateForm( TorroVan.Messages.MCode workflowexecution_, TorroVan.Messages.MWFForm data_, TorroVan.LowLevel.Connection connection_)
		{
			// The reply is requested as a plain Object and discarded; the form data travels as the
			// POST body.
			connection_.SendPost<System.Object>("/database/code({database})/workflowexecution/code({workflowexecution})/updateform", new string[] {"workflowexecution"}, new TorroVan.LowLevel.IMessage[] {workflowexecution_}, data_);
		}

		///
		/// <summary>
		/// Cancel an execution 
		/// </summary>
		public static void CancelExecution( TorroVan.Messages.MCode workflowexecution_, TorroVan.LowLevel.Connection connection_)
		{
			// Passes null as the body because the cancel segment, together with the execution code
			// in the path, makes up the whole request.
			connection_.SendPost<System.Object>("/database/code({database})/workflowexecution/code({workflowexecution})/cancel", new string[] {"workflowexecution"}, new TorroVan.LowLevel.IMessage[] {workflowexecution_}, null);
		}

		///
		/// <summary>
		/// Detach the object from the execution 
		/// </summary>
		public static void DetachObjectFromExecution( TorroVan.Messages.MCode workflowexecution_, TorroVan.LowLevel.Connection connection_)
		{
			// A body-less POST like cancel; only the execution is named, not the object being
			// detached.
			connection_.SendPost<System.Object>("/database/code({database})/workflowexecution/code({workflowexecution})/detachobject", new string[] {"workflowexecution"}, new TorroVan.LowLevel.IMessage[] {workflowexecution_}, null);
		}

		///
		/// <summary>
		/// Attach the object to an execution 
		/// </summary>
		public static void AttachObjectToExecution( TorroVan.Messages.MCode workflowexecution_, TorroVan.Messages.MCode objectId_, TorroVan.LowLevel.Connection connection_)
		{
			// Binds two placeholders. The names array and the values array are matched by
			// position, so the order must stay the same in both.
			connection_.SendPost<System.Object>("/database/code({database})/workflowexecution/code({workflowexecution})/attachobject/code({objectId})", new string[] {"workflowexecution","objectId"}, new TorroVan.LowLevel.IMessage[] {workflowexecution_,objectId_}, null);
		}

		///
		/// <summary>
		/// Delete execution
		/// </summary>
		public static void DeleteExecution( TorroVan.Messages.MCode workflowexecution_, TorroVan.LowLevel.Connection connection_)
		{
			// Sends a DELETE on the execution's own path, the same path the load methods read.
			connection_.SendDelete<System.Object>("/database/code({database})/workflowexecution/code({workflowexecution})", new string[] {"workflowexecution"}, new TorroVan.LowLevel.IMessage[] {workflowexecution_});
		}

		///
		/// <summary>
		/// Delete execution event if on hold.
		/// </summary>
		public static void ForceDeleteExecution( TorroVan.Messages.MCode workflowexecution_, TorroVan.LowLevel.Connection connection_)
		{
			// Same DELETE as DeleteExecution plus a trailing force segment; the reply is not read.
			connection_.SendDelete<System.Object>("/database/code({database})/workflowexecution/code({workflowexecution})/force", new string[] {"workflowexecution"}, new TorroVan.LowLevel.IMessage[] {workflowexecution_});
		}
	}
}
