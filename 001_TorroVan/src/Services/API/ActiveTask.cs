using System.Collections.Generic;
using TorroVan.LowLevel;
using TorroVan.Messages;



namespace TorroVan.Services.API
{
	// ---------------------------------------------------------------------------
	//  Proxy-side implementation of service 'ActiveTask'
	// ---------------------------------------------------------------------------
	/// <summary>
	/// <para> Workflow tasks management service</para>
	/// <para>   Workflow service provides methods to :  </para>
	/// <para> - Compute the list of tasks associated with an active </para>
	/// <para> workflow, </para>
	/// <para> - Count the number of tasks associated with an active </para>
	/// <para> workflow, </para>
	/// <para> - Display a task information, </para>
	/// <para> - Complete a task. </para>
	/// </summary>
	public class ActiveTask 
	{	
		/// <summary>
		/// Static-only API holder; the private constructor stops it being instantiated.
		/// </summary>
		private ActiveTask()
		{
		}



		/// <summary>
		/// <para>Count the tasks matching the given criteria.</para>
		/// </summary>
		public static MInteger Count(MActiveTaskSearchCriteria criteria_, Connection connection_)
		{
			return connection_.SendGet<MInteger>("/database/code({database})/activetask", new string[0], new IMessage[0] {}, new string[] { "format" , "criteria" }, new IMessage[] { new MCode("count"), criteria_});
		}
		
    		
		/// <summary>
		/// <para>Search the tasks matching the given criteria.</para>
		/// </summary>
		public static IList<MActiveTaskInfo> Search(MActiveTaskSearchCriteria criteria_, Connection connection_)
		{
			// Search, SearchFullInfo and Count share one endpoint and differ only by the "format"
			// value: "info", "fullinfo" or "count".
			return connection_.SendGet<IList<MActiveTaskInfo>>("/database/code({database})/activetask", new string[0], new IMessage[0] {}, new string[] { "format" , "criteria" }, new IMessage[] { new MCode("info"), criteria_});
		}
		
    		
		/// <summary>
		/// <para>Search the tasks matching the given criteria.</para>
		/// </summary>
		public static IList<MActiveTaskFullInfo> SearchFullInfo(MActiveTaskSearchCriteria criteria_, Connection connection_)
		{
			return connection_.SendGet<IList<MActiveTaskFullInfo>>("/database/code({database})/activetask", new string[0], new IMessage[0] {}, new string[] { "format" , "criteria" }, new IMessage[] { new MCode("fullinfo"), criteria_});
		}
		
    		
		/// <summary>
		/// <para>Return a task information.</para>
		/// </summary>
		public static MActiveTaskInfo Load(MCode activeTask_, Connection connection_)
		{
			return connection_.SendGet<MActiveTaskInfo>("/database/code({database})/activetask/code({activeTask})", new string[] { "activeTask" }, new IMessage[] {activeTask_  }, new string[0] {}, new IMessage[0] {});
		}
		
    		
		/// <summary>
		/// <para>search standalone active tasks having task for the user</para>
		/// </summary>
		public static IList<MCode> SearchDistinctGraphNames(MActiveTaskSearchCriteria data_, Connection connection_)
		{
			// The criteria travel under the query name "data" rather than "criteria", with format
			// "code" so the result is a list of codes.
			return connection_.SendGet<IList<MCode>>("/database/code({database})/activetask/graph", new string[0], new IMessage[0] {}, new string[] { "format" , "data" }, new IMessage[] { new MCode("code"), data_});
		}
		
    		
		/// <summary>
		/// <para>search title for node having task for the user</para>
		/// </summary>
		public static IList<MWFGraphNodePair> SearchDistinctNodeNames(MActiveTaskSearchCriteria data_, Connection connection_)
		{
			// No "format" parameter is sent here, so the server returns its default shape,
			// graph/node pairs.
			return connection_.SendGet<IList<MWFGraphNodePair>>("/database/code({database})/activetask/node", new string[0], new IMessage[0] {}, new string[] { "data" }, new IMessage[] { data_});
		}
		
    		
		/// <summary>
		/// <para>Compute a summary of active tasks</para>
		/// </summary>
		public static IList<MActiveTaskSummaryInfo> ComputeActiveTasksSummary(MActiveTaskSearchCriteria criteria_, Connection connection_)
		{
			return connection_.SendGet<IList<MActiveTaskSummaryInfo>>("/database/code({database})/activetask/activetaskssummary", new string[0], new IMessage[0] {}, new string[] { "criteria" }, new IMessage[] { criteria_});
		}
		
    		
		/// <summary>
		/// <para>Assign a task to the current user. From spec :</para>
		/// <para>Accepting a task puts it under the control of the person who accepts it. The user becomes the user responsible for the task.</para>
		/// <para>  No one else can complete the task while the task is under that user's control.</para>
		/// </summary>
		public static void AcceptTask(MCode activetask_, Connection connection_)
		{
			// Accept, complete and unassign are body-less POSTs; which action runs is set by the
			// last path segment.
			connection_.SendPost<object>("/database/code({database})/activetask/code({activetask})/accept", new string[] { "activetask" }, new IMessage[] {activetask_  }, null);
		}
		
    		
		/// <summary>
		/// <para>Set a task as completed, aka done.</para>
		/// </summary>
		public static void CompleteTask(MCode activetask_, Connection connection_)
		{
			connection_.SendPost<object>("/database/code({database})/activetask/code({activetask})/complete", new string[] { "activetask" }, new IMessage[] {activetask_  }, null);
		}
		
    		
		/// <summary>
		/// <para>Store data to the task's workflow, from spec :</para>
		/// <para>A task always collects new data, that is, together with its completion it sends the new values of the form attributes back to the workflow.</para>
		/// <para>These values are recorded among the data of the workflow itself. (it is possible to accept only the data corresponding to the attribute definitions of the form,</para>
		/// <para>all other data will be ignored).</para>
		/// </summary>
		public static void CompleteTaskWithData(MCode activetask_, MWFTask data_, Connection connection_)
		{
			// The task data is sent as the request body; the server may keep only the attributes
			// the form defines.
			connection_.SendPost<object>("/database/code({database})/activetask/code({activetask})/completeWithData", new string[] { "activetask" }, new IMessage[] {activetask_  }, data_);
		}
		
    		
		/// <summary>
		/// <para>Reassign a task to another user.</para>
		/// </summary>
		public static void ReassignTask(MCode activetask_, MCode newUser_, Connection connection_)
		{
			// The new user's code is the whole request body, not a query or path parameter.
			connection_.SendPost<object>("/database/code({database})/activetask/code({activetask})/reassign", new string[] { "activetask" }, new IMessage[] {activetask_  }, newUser_);
		}
		
    		
		/// <summary>
		/// <para>Unassign a task. From spec :</para>
		/// <para>The user may only proceed to "unassign" a task, from spec :</para>
		/// <para>If the user discover that a task is under someone else's control and that he didn't want to handle it himself,</para>
		/// <para>he can promptly perform an "unassign" operation to put it back into circulation.</para>
		/// </summary>
		public static void UnassignTask(MCode activetask_, Connection connection_)
		{
			connection_.SendPost<object>("/database/code({database})/activetask/code({activetask})/unassign", new string[] { "activetask" }, new IMessage[] {activetask_  }, null);
		}
		
    		
		/// <summary>
		/// <para>Update task data</para>
		/// </summary>
		public static void UpdateTaskData(MCode activetask_, MWFTask data_, Connection connection_)
		{
			connection_.SendPost<object>("/database/code({database})/activetask/code({activetask})/updatedata", new string[] { "activetask" }, new IMessage[] {activetask_  }, data_);
		}
		
    		
		/// <summary>
		/// The lockParent_ argument is part of the signature but is not sent with the request; only
		/// the subtask data is posted.
		/// </summary>
		public static void CreateSubtask(MCode activetask_, MTaskCreateData subtaskData_, MBool lockParent_, Connection connection_)
		{
			connection_.SendPost<object>("/database/code({database})/activetask/code({activetask})/createsubtask", new string[] { "activetask" }, new IMessage[] {activetask_  }, subtaskData_);
		}
		
    		
		/// <summary>
		/// Only the subtask id is posted; lockState_ does not appear in the request. The path
		/// segment is spelled "updatesubstasklockstate" and must match the server route exactly.
		/// </summary>
		public static void UpdateSubtaskLockState(MCode activetask_, MCode subtaskId_, MBool lockState_, Connection connection_)
		{
			connection_.SendPost<object>("/database/code({database})/activetask/code({activetask})/updatesubstasklockstate", new string[] { "activetask" }, new IMessage[] {activetask_  }, subtaskId_);
		}
	}
}
