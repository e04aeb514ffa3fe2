using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using TorroVan.LowLevel;
using TorroVan.Types;
using TorroVan.Services;
namespace TorroVan.Services.API
{
	/// <summary>
	/// WorkflowTask REST service.
	/// </summary>
	public class WorkflowTask
	{
		/// <summary>
		/// Private constructor: the class is only a set of static calls.
		/// </summary>
		private WorkflowTask()
		{
		}

		///
		/// <summary>
		/// Count the WorkflowTask(s) which satisfy the given criteria.
		/// </summary>
		public static TorroVan.Messages.MInteger CountTasks( TorroVan.Messages.MWFTaskSearchCriteria criteria_, TorroVan.LowLevel.Connection connection_)
		{
			// Count and search share this path and differ only in the "format" value ("count" or
			// "info"), which must agree with the reply type.
			return connection_.SendGet<TorroVan.Messages.MInteger>("/database/code({database})/workflowtask", new string[] {}, new TorroVan.LowLevel.IMessage[] {}, new string[] {"format", "criteria"}, new TorroVan.LowLevel.IMessage[] {new TorroVan.Messages.MCode("count"), criteria_});
		}

		///
		/// <summary>
		/// Search by criteria for WorkflowTask.
		/// </summary>
		public static System.Collections.Generic.IList<TorroVan.Messages.MWFTask> SearchTasks( TorroVan.Messages.MWFTaskSearchCriteria criteria_, TorroVan.LowLevel.Connection connection_)
		{
			// The "info" format returns full MWFTask records.
			return connection_.SendGet<System.Collections.Generic.IList<TorroVan.Messages.MWFTask>>("/database/code({database})/workflowtask", new string[] {}, new TorroVan.LowLevel.IMessage[] {}, new string[] {"format", "criteria"}, new TorroVan.LowLevel.IMessage[] {new TorroVan.Messages.MCode("info"), criteria_});
		}

		///
		/// <summary>
		/// Search workflow having assigned tasks for user, user group or access code 
		/// </summary>
		public static System.Collections.Generic.IList<TorroVan.Messages.MCode> SearchWorkflowsHavingTasksForUser( TorroVan.Messages.MWFTaskSearchBaseData data_, TorroVan.LowLevel.Connection connection_)
		{
			// Here the query key is "data", not "criteria", and the format "code" returns workflow
			// codes. The key names must match what the server expects.
			return connection_.SendGet<System.Collections.Generic.IList<TorroVan.Messages.MCode>>("/database/code({database})/workflowtask/workflow", new string[] {}, new TorroVan.LowLevel.IMessage[] {}, new string[] {"format", "data"}, new TorroVan.LowLevel.IMessage[] {new TorroVan.Messages.MCode("code"), data_});
		}

		///
		/// <summary>
		/// Count workflows at tasks level having assigned tasks for user, user group or access code.
		/// </summary>
		public static TorroVan.Messages.MInteger CountWorkflowsHavingTasksForUser( TorroVan.Messages.MWFTaskSearchBaseData data_, TorroVan.LowLevel.Connection connection_)
		{
			// Same path as the search above, with "count" as the format. The same base data must
			// be sent so the count matches the search.
			return connection_.SendGet<TorroVan.Messages.MInteger>("/database/code({database})/workflowtask/workflow", new string[] {}, new TorroVan.LowLevel.IMessage[] {}, new string[] {"format", "data"}, new TorroVan.LowLevel.IMessage[] {new TorroVan.Messages.MCode("count"), data_});
		}

		///
		/// <summary>
		/// Search workflow nodes having assigned tasks for user, user group or access code 
		/// </summary>
		public static System.Collections.Generic.IList<TorroVan.Messages.MCode> SearchNodesHavingTasksForUser( TorroVan.Messages.MWFTaskSearchData data_, TorroVan.LowLevel.Connection connection_)
		{
			// Unlike the workflow-level calls, no "format" value is sent, only "data". The reply
			// is a list of node codes.
			return connection_.SendGet<System.Collections.Generic.IList<TorroVan.Messages.MCode>>("/database/code({database})/workflowtask/node", new string[] {}, new TorroVan.LowLevel.IMessage[] {}, new string[] {"data"}, new TorroVan.LowLevel.IMessage[] {data_});
		}

		///
		/// <summary>
		/// Load an single WorkflowTask.
		/// </summary>
		public static TorroVan.Messages.MWFTask LoadTask( TorroVan.Messages.MCode workflowtask_, TorroVan.LowLevel.Connection connection_)
		{
			// No query values are sent; the task code in the path is enough.
			return connection_.SendGet<TorroVan.Messages.MWFTask>("/database/code({database})/workflowtask/code({workflowtask})", new string[] {"workflowtask"}, new TorroVan.LowLevel.IMessage[] {workflowtask_}, new string[] {}, new TorroVan.LowLevel.IMessage[] {});
		}

		///
		/// <summary>
		/// Update execution task data 
		/// </summary>
		public static void UpdateTaskData( TorroVan.Messages.MCode workflowtask_, TorroVan.Messages.MWFTask data_, TorroVan.LowLevel.Connection connection_)
		{
			// The update is a POST to the task's own path, and the reply is discarded.
			connection_.SendPost<System.Object>("/database/code({database})/workflowtask/code({workflowtask})", new string[] {"workflowtask"}, new TorroVan.LowLevel.IMessage[] {workflowtask_}, data_);
		}

		///
		/// <summary>
		/// Launch the form definition adaptator associated with the task if it exists, otherwise return the form passed in parameter
		/// </summary>
		public static TorroVan.Messages.MWFFormDefinition AdaptWorkflowFormDefinition( TorroVan.Messages.MCode workflowtask_, TorroVan.Messages.MWFForm currentForm_, TorroVan.LowLevel.Connection connection_)
		{
			// The reply is a form definition. When the task has no adaptator, the definition of
			// the form passed in is returned, per the summary.
			return connection_.SendPost<TorroVan.Messages.MWFFormDefinition>("/database/code({database})/workflowtask/code({workflowtask})/adaptformdefinition", new string[] {"workflowtask"}, new TorroVan.LowLevel.IMessage[] {workflowtask_}, currentForm_);
		}
	}
}
