/*
 * Turns each active-task operation into one REST call on the shared ConnectionWeb, under the
 * activetask resource of the current database. Reads use GET with query parameters. State changes
 * use POST on a verb-named sub-path such as /accept or /complete, with the task code placed in the
 * path. Count, Search and SearchFullInfo share one URL and differ only in the "format" query
 * value, which selects a count, info records or full-info records.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Services;
using System.Collections.Generic;

namespace TorroVan.Services.Proprietary
{
	sealed class ActiveTaskProprietaryService : IActiveTaskService
	{
		public ActiveTaskProprietaryService(ConnectionWeb pConnection)
		{
			Connection = pConnection;
		}

		/// <summary>
		/// Set once in the constructor; carries every request this service issues.
		/// </summary>
		public ConnectionWeb Connection { get; private set; }

		public MInteger Count(MActiveTaskSearchCriteria pCriteria)
		{
			return Connection.SendGet<MInteger>("/database/code({database})/activetask",new string[]{}, new IMessage[]{}, new string[]{"format", "criteria"}, new IMessage[]{new MCode("count"), pCriteria});
		}

		public IList<MActiveTaskInfo> Search(MActiveTaskSearchCriteria pCriteria)
		{
			return Connection.SendGet<IList<MActiveTaskInfo>>("/database/code({database})/activetask",new string[]{}, new IMessage[]{}, new string[]{"format", "criteria"}, new IMessage[]{new MCode("info"), pCriteria});
		}

		public IList<MActiveTaskFullInfo> SearchFullInfo(MActiveTaskSearchCriteria pCriteria)
		{
			return Connection.SendGet<IList<MActiveTaskFullInfo>>("/database/code({database})/activetask",new string[]{}, new IMessage[]{}, new string[]{"format", "criteria"}, new IMessage[]{new MCode("fullinfo"), pCriteria});
		}

		public MActiveTaskInfo Load(MCode pActiveTask)
		{
			// This template spells the placeholder "activeTask" while the others use "activetask";
			// the name array repeats the same spelling each time so the value lands in its
			// placeholder.
			return Connection.SendGet<MActiveTaskInfo>("/database/code({database})/activetask/code({activeTask})", new string[]{"activeTask"}, new IMessage[]{pActiveTask}, new string[]{}, new IMessage[]{});
		}

		public IList<MCode> SearchDistinctGraphNames(MActiveTaskSearchCriteria pData)
		{
			// Graph names come back as codes because "format" is set to "code"; the criteria go
			// under the query name "data" here, not "criteria".
			return Connection.SendGet<IList<MCode>>("/database/code({database})/activetask/graph",new string[]{}, new IMessage[]{}, new string[]{"format", "data"}, new IMessage[]{new MCode("code"), pData});
		}

		public IList<MWFGraphNodePair> SearchDistinctNodeNames(MActiveTaskSearchCriteria pData)
		{
			// Unlike the graph variant, no format value is sent, and the result is parsed as
			// MWFGraphNodePair items.
			return Connection.SendGet<IList<MWFGraphNodePair>>("/database/code({database})/activetask/node",new string[]{}, new IMessage[]{}, new string[]{"data"}, new IMessage[]{pData});
		}

		public IList<MActiveTaskSummaryInfo> ComputeActiveTasksSummary(MActiveTaskSearchCriteria pCriteria)
		{
			// Sends only the criteria, with no format value; the summary rows are returned as
			// deserialized, with no local aggregation.
			return Connection.SendGet<IList<MActiveTaskSummaryInfo>>("/database/code({database})/activetask/activetaskssummary",new string[]{}, new IMessage[]{}, new string[]{"criteria"}, new IMessage[]{pCriteria});
		}

		public void AcceptTask(MCode pActivetask)
		{
			// Accept, complete and unassign post a null body; the action is named solely by the
			// path suffix.
			Connection.SendPost<object>("/database/code({database})/activetask/code({activetask})/accept", new string[]{"activetask"}, new IMessage[]{pActivetask}, null);
		}

		public void CompleteTask(MCode pActivetask)
		{
			Connection.SendPost<object>("/database/code({database})/activetask/code({activetask})/complete", new string[]{"activetask"}, new IMessage[]{pActivetask}, null);
		}

		public void CompleteTaskWithData(MCode pActivetask, MWFTask pData)
		{
			Connection.SendPost<object>("/database/code({database})/activetask/code({activetask})/completeWithData", new string[]{"activetask"}, new IMessage[]{pActivetask}, pData);
		}

		public void ReassignTask(MCode pActivetask, MCode pNewUser)
		{
			// The new user's code travels as the request body, while the task code goes into the
			// path.
			Connection.SendPost<object>("/database/code({database})/activetask/code({activetask})/reassign", new string[]{"activetask"}, new IMessage[]{pActivetask}, pNewUser);
		}

		public void UnassignTask(MCode pActivetask)
		{
			Connection.SendPost<object>("/database/code({database})/activetask/code({activetask})/unassign", new string[]{"activetask"}, new IMessage[]{pActivetask}, null);
		}

		public void UpdateTaskData(MCode pActivetask, MWFTask pData)
		{
			// Same body type as CompleteTaskWithData, but posted to /updatedata.
			Connection.SendPost<object>("/database/code({database})/activetask/code({activetask})/updatedata", new string[]{"activetask"}, new IMessage[]{pActivetask}, pData);
		}

		public void CreateSubtask(MCode pActivetask, MTaskCreateData pSubtaskData, MBool pLockParent)
		{
			Connection.SendPost<object>("/database/code({database})/activetask/code({activetask})/createsubtask", new string[]{"activetask"}, new IMessage[]{pActivetask}, pSubtaskData);
		}

		public void UpdateSubtaskLockState(MCode pActivetask, MCode pSubtaskId, MBool pLockState)
		{
			Connection.SendPost<object>("/database/code({database})/activetask/code({activetask})/updatesubstasklockstate", new string[]{"activetask"}, new IMessage[]{pActivetask}, pSubtaskId);
		}
	}
}
