using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.Web;
using TorroVan.LowLevel;
using TorroVan.Messages;

namespace TorroVan.Services.API
{
  /// <summary>
  /// Static gateway to the task endpoints. Each method maps one call onto one request sent through
  /// the given connection, and the route template always starts under the database placeholder.
  /// </summary>
  public class Task
  {
    private Task()
    {
      // No instances of this class.
    }

    /// <summary>
    /// Sends a request to create a task.
    /// </summary>
    /// <param name="definition_">Task definition</param>
    /// <param name="connection_">Data needed to send http request</param>
    /// <returns>Code of the created task</returns>
    public static MCode Create( MTaskCreateData definition_, Connection connection_ )
    {
      // The name and value arrays for path placeholders are empty because the route names only the
      // database, which the call itself never supplies here.
      return connection_.SendPost<MCode>( "/database/code({database})/task", new string[ 0 ], new IMessage[ 0 ], definition_ );
    }

    /// <summary>
    /// Sends a request to count the number of tasks of a certain type.
    /// </summary>
    /// <param name="tasktype_">Code of a certain tasktype</param>
    /// <param name="connection_">Data needed to send http request</param>
    /// <returns>Number of tasks corresponding to a request</returns>
    public static MLong CountTasksOfTypeWithOpportunityDate( MCode tasktype_, Connection connection_ )
    {
      // The name "tasktype" must match the placeholder inside code({tasktype}) and must sit at the
      // same index as its value in the message array, or the route is built wrong.
      return connection_.SendGet<MLong>( "/database/code({database})/task/oftype/code({tasktype})", new string[] { "tasktype" }, new IMessage[] { tasktype_ }, new string[ 0 ], new IMessage[ 0 ] );
    }
    /// <summary>
    /// Sends a request to count the number of tasks corresponding to a certain search criteria.
    /// </summary>
    /// <param name="criteria_">Search task criteria of a request</param>
    /// <param name="connection_">Data needed to send http request</param>
    /// <returns>Number of tasks corresponding to a request</returns>
    public static MInteger Count( MTaskSearchCriteria criteria_, Connection connection_ )
    {
      // Count, Search and SearchFullInfo share this route and differ only in the "format" value,
      // so the format code decides the shape the server returns. Here "count" asks for a single
      // number.
      return connection_.SendGet<MInteger>( "/database/code({database})/task", new string[ 0 ], new IMessage[ 0 ], new string[] { "format", "criteria" }, new IMessage[] { new MCode( "count" ), criteria_ } );
    }

    /// <summary>
    /// Sends a request to find a list of tasks corresponding to a certain search criteria.
    /// </summary>
    /// <param name="criteria_">Search task criteria of a request</param>
    /// <param name="connection_">Data needed to send http request</param>
    /// <returns>List of tasks corresponding to a request</returns>
    public static IList<MTaskInfo> Search( MTaskSearchCriteria criteria_, Connection connection_ )
    {
      // The same route as Count, but "info" asks for a list of task info records.
      return connection_.SendGet<IList<MTaskInfo>>( "/database/code({database})/task", new string[ 0 ], new IMessage[ 0 ], new string[] { "format", "criteria" }, new IMessage[] { new MCode( "info" ), criteria_ } );
    }

    /// <summary>
    /// Sends a request to find a list of tasks corresponding to a certain search criteria with the full info definition.
    /// </summary>
    /// <param name="criteria_">Search task criteria of a request</param>
    /// <param name="connection_">Data needed to send http request</param>
    /// <returns>List of full info tasks corresponding to a request</returns>
    public static IList<MTaskFullInfo> SearchFullInfo( MTaskSearchCriteria criteria_, Connection connection_ )
    {
      // The same route again, but "fullinfo" asks for the full definition of each task. Changing
      // the format code without changing the generic type would deserialize the wrong shape.
      return connection_.SendGet<IList<MTaskFullInfo>>( "/database/code({database})/task", new string[ 0 ], new IMessage[ 0 ], new string[] { "format", "criteria" }, new IMessage[] { new MCode( "fullinfo" ), criteria_ } );
    }

    /// <summary>
    /// Sends a request to load informations of a certain task.
    /// </summary>
    /// <param name="task_">Code of a certain task</param>
    /// <param name="connection_">Data needed to send http request</param>
    /// <returns>The requested information of a task</returns>
    public static MTaskInfo Load( MCode task_, Connection connection_ )
    {
      return connection_.SendGet<MTaskInfo>( "/database/code({database})/task/code({task})", new string[] { "task" }, new IMessage[] { task_ }, new string[ 0 ], new IMessage[ 0 ] );
    }

    /// <summary>
    /// Sends a request to activate inopportune tasks.
    /// </summary>
    /// <param name="connection_">Data needed to send http request</param>
    public static void ActivateInopportuneTasks( Connection connection_ )
    {
      // The body is null because this action takes no input and only tells the server to act on
      // inopportune tasks.
      connection_.SendPost<object>( "/database/code({database})/task/activateinopportune", new string[ 0 ], new IMessage[ 0 ], null );
    }

    /// <summary>
    /// Sends a request to search task types for the current logged user.
    /// </summary>
    /// <param name="connection_">Data needed to send http request</param>
    /// <returns>the request about the list of information on task types to be done by the current logged user</returns>
    public static IList<MCode> SearchTypesOfTaskToDoForCurrentUser( MSearchPaging paging_, Connection connection_ )
    {
      // The paging message is passed as a query value under the name "paging", so the server
      // decides the page size and offset from it.
      return connection_.SendGet<IList<MCode>>( "/database/code({database})/task/typestodo", new string[ 0 ], new IMessage[ 0 ], new string[] { "paging" }, new IMessage[] { paging_ } );
    }

    /// <summary>
    /// Sends a request to search task types to monitor for the current logged user
    /// </summary>
    /// <param name="connection_">Data needed to send http request</param>
    /// <returns>the request about the list of information on task types to monitor by the current logged user</returns>
    public static IList<MCode> SearchTypesOfTaskToMonitorForCurrentUser( MSearchPaging paging_, Connection connection_ )
    {
      return connection_.SendGet<IList<MCode>>( "/database/code({database})/task/typestomonitor", new string[ 0 ], new IMessage[ 0 ], new string[] { "paging" }, new IMessage[] { paging_ } );
    }

    /// <summary>
    /// Sends a request to compute the task's summary
    /// </summary>
    /// <param name="criteria_">criteria for searching the task tree and the task types</param>
    /// <param name="connection_">Data needed to send http request</param>
    /// <returns>a task-tree-summary info for all task types according to search criterias</returns>
    public static IList<MTaskSummaryInfo> ComputeTasksSummary( MTaskSummaryCriteria criteria_, Connection connection_ )
    {
      // Only a criteria query is sent here, with no format code, unlike the search methods.
      return connection_.SendGet<IList<MTaskSummaryInfo>>( "/database/code({database})/task/taskssummary", new string[ 0 ], new IMessage[ 0 ], new string[] { "criteria" }, new IMessage[] { criteria_ } );
    }

    /// <summary>
    /// Sends a request to search the basket to which the task will move if it is rejected
    /// </summary>
    /// <param name="task_">Code of a certain task</param>
    /// <param name="connection_">Data needed to send http request</param>
    /// <returns>Code of a basket if there is one</returns>
    public static MCode GetTransferBasketForReject( MCode task_, Connection connection_ )
    {
      // The result may be empty when there is no basket for a reject, as the summary says. Callers
      // should not assume a code comes back.
      return connection_.SendGet<MCode>( "/database/code({database})/task/code({task})/basketforreject", new string[] { "task" }, new IMessage[] { task_ }, new string[ 0 ], new IMessage[ 0 ] );
    }

    /// <summary>
    /// Sends a request to search the basket to which the task will move if it is finished
    /// </summary>
    /// <param name="task_">Code of a certain task</param>
    /// <param name="connection_">Data needed to send http request</param>
    /// <returns>Code of a basket if there is one</returns>
    public static MCode GetTransferBasketForFinish( MCode task_, Connection connection_ )
    {
      return connection_.SendGet<MCode>( "/database/code({database})/task/code({task})/basketforfinish", new string[] { "task" }, new IMessage[] { task_ }, new string[ 0 ], new IMessage[ 0 ] );
    }

    /// <summary>
    /// Sends a request to mark task notification state
    /// </summary>
    /// <param name="task_">Code of a certain task</param>
    /// <param name="notificationData_">Notification state data</param>
    /// <param name="connection_">Data needed to send http request</param>
    public static void MarkNotify( MCode task_, MTaskNotificationData notificationData_, Connection connection_ )
    {
      // Notification, accept, progress and the other workflow actions below all post to
      // code({task})/<action>. The action name at the end of the path is the only thing that tells
      // them apart.
      connection_.SendPost<object>( "/database/code({database})/task/code({task})/marknotify", new string[] { "task" }, new IMessage[] { task_ }, notificationData_ );
    }

    /// <summary>
    /// Sends a request to make a certain task with a value of data whether accepted or not
    /// </summary>
    /// <param name="task_">Code of a certain task</param>
    /// <param name="data_">data of a task</param>
    /// <param name="connection_">Data needed to send http request</param>
    public static void Accept( MCode task_, MTaskData data_, Connection connection_ )
    {
      connection_.SendPost<object>( "/database/code({database})/task/code({task})/accept", new string[] { "task" }, new IMessage[] { task_ }, data_ );
    }

    /// <summary>
    /// Sends a request to save the progress of a task with a value of data
    /// </summary>
    /// <param name="task_">Code of a certain task</param>
    /// <param name="data_">data of a task</param>
    /// <param name="connection_">Data needed to send http request</param>
    public static void Progress( MCode task_, MTaskData data_, Connection connection_ )
    {
      connection_.SendPost<object>( "/database/code({database})/task/code({task})/progress", new string[] { "task" }, new IMessage[] { task_ }, data_ );
    }

    /// <summary>
    /// Sends a request to assign a task to another user
    /// </summary>
    /// <param name="task_">Code of a certain task</param>
    /// <param name="reassignData_">data of a task with nre assignation</param>
    /// <param name="connection_">Data needed to send http request</param>
    public static void Reassign( MCode task_, MTaskReassignData reassignData_, Connection connection_ )
    {
      connection_.SendPost<object>( "/database/code({database})/task/code({task})/reassign", new string[] { "task" }, new IMessage[] { task_ }, reassignData_ );
    }

    /// <summary>
    /// Sends a request to unassign the current user affectation
    /// </summary>
    /// <param name="task_">Niversal code of a certain task</param>
    /// <param name="data_">data of a task</param>
    /// <param name="connection_">Data needed to send http request</param>
    public static void Unassign( MCode task_, MTaskData data_, Connection connection_ )
    {
      connection_.SendPost<object>( "/database/code({database})/task/code({task})/unassign", new string[] { "task" }, new IMessage[] { task_ }, data_ );
    }

    /// <summary>
    /// Sends a request to reject a task
    /// </summary>
    /// <param name="task_">Code of a certain task</param>
    /// <param name="data_">data of a task</param>
    /// <param name="connection_">Data needed to send http request</param>
    public static void Reject( MCode task_, MTaskMoveData data_, Connection connection_ )
    {
      // Reject, Finish and Transfer take move data, while Accept, Progress, Unassign, Archive and
      // Cancel take plain task data. Swapping the types changes the body that is sent.
      connection_.SendPost<object>( "/database/code({database})/task/code({task})/reject", new string[] { "task" }, new IMessage[] { task_ }, data_ );
    }

    /// <summary>
    /// Sends a request to split a task
    /// </summary>
    /// <param name="task_">Code of a certain task</param>
    /// <param name="splitData_">split task data</param>
    /// <param name="connection_">Data needed to send http request</param>
    /// <returns>List of new tasks</returns>
    public static IList<MCode> Split( MCode task_, MTaskSplitData splitData_, Connection connection_ )
    {
      // Split returns the codes of the new tasks the server created.
      return connection_.SendPost<IList<MCode>>( "/database/code({database})/task/code({task})/split", new string[] { "task" }, new IMessage[] { task_ }, splitData_ );
    }

    /// <summary>
    /// Sends a request to diffuse a task
    /// </summary>
    /// <param name="task_">Code of a certain task</param>
    /// <param name="diffusionData_">diffusion task data</param>
    /// <param name="connection_">Data needed to send http request</param>
    /// <returns>List of new children tasks</returns>
    public static IList<MCode> Diffuse( MCode task_, MTaskDiffusionData diffusionData_, Connection connection_ )
    {
      // Diffuse returns the codes of the new child tasks.
      return connection_.SendPost<IList<MCode>>( "/database/code({database})/task/code({task})/diffuse", new string[] { "task" }, new IMessage[] { task_ }, diffusionData_ );
    }

    /// <summary>
    /// Sends a request to complete a task
    /// </summary>
    /// <param name="task_">Code of a certain task</param>
    /// <param name="data_">data of a task</param>
    /// <param name="connection_">Data needed to send http request</param>
    public static void Finish( MCode task_, MTaskMoveData data_, Connection connection_ )
    {
      connection_.SendPost<object>( "/database/code({database})/task/code({task})/finish", new string[] { "task" }, new IMessage[] { task_ }, data_ );
    }

    /// <summary>
    /// Sends a request to archive a task
    /// </summary>
    /// <param name="task_">Code of a certain task</param>
    /// <param name="data_">data of a task</param>
    /// <param name="connection_">Data needed to send http request</param>
    public static void Archive( MCode task_, MTaskData data_, Connection connection_ )
    {
      connection_.SendPost<object>( "/database/code({database})/task/code({task})/archive", new string[] { "task" }, new IMessage[] { task_ }, data_ );
    }
    /// <summary>
    /// Sends a request to cancel a task
    /// </summary>
    /// <param name="task_">Code of a certain task</param>
    /// <param name="data_">data of a task</param>
    /// <param name="connection_">Data needed to send http request</param>
    public static void Cancel( MCode task_, MTaskData data_, Connection connection_ )
    {
      connection_.SendPost<object>( "/database/code({database})/task/code({task})/cancel", new string[] { "task" }, new IMessage[] { task_ }, data_ );
    }

    /// <summary>
    /// Sends a request to transfer a task to another basket
    /// </summary>
    /// <param name="task_">Code of a certain task</param>
    /// <param name="data_">data of a task</param>
    /// <param name="connection_">Data needed to send http request</param>
    public static void Transfer( MCode task_, MTaskMoveData data_, Connection connection_ )
    {
      connection_.SendPost<object>( "/database/code({database})/task/code({task})/transfer", new string[] { "task" }, new IMessage[] { task_ }, data_ );
    }

    /// <summary>
    /// Sends a request to delete a certain task
    /// </summary>
    /// <param name="task_">Code of a certain task</param>
    /// <param name="connection_">Data needed to send http request</param>
    public static void Delete( MCode task_, Connection connection_ )
    {
      // A delete carries no body, so only the path arrays are passed.
      connection_.SendDelete<object>( "/database/code({database})/task/code({task})", new string[] { "task" }, new IMessage[] { task_ } );
    }
  }
}
