/*
 * Holds the filters and sort keys for a search over active tasks, serialized to JSON with one
 * camelCase property per field. Single-value filters are MCode or nullable types, and list filters
 * start empty. The default setup turns HideLogicallyDeletedObjects to false. The copy constructor
 * hands inherited fields to MSearchCriteria, then duplicates every field of this level. Initialize
 * reapplies defaults parent-first.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace TorroVan.Messages
{
	/// <summary>
	/// The SORTING_SORTCOLUMN_ constants are the string codes of nine sort columns, and
	/// ALL_SORTING_SORTCOLUMN lists them in declaration order, e.g. index 0 is "ID" and index 8 is
	/// "TIMEOUT". Static initializers run in text order, so the array must stay below the constants
	/// it lists or it would capture nulls.
	/// </summary>
	[Serializable]
	public class MActiveTaskSearchCriteria : MSearchCriteria
	{
		/// <summary>
		/// Sort order based on task id.
		/// </summary>
		public static readonly string SORTING_SORTCOLUMN_TASK_ID = "ID";
		/// <summary>
		/// Sort order based on the task state.
		/// </summary>
		public static readonly string SORTING_SORTCOLUMN_STATE = "STATE";
		/// <summary>
		/// Sort order based on the task creation date.
		/// </summary>
		public static readonly string SORTING_SORTCOLUMN_CREATION_DATE = "CREATEDATE";
		/// <summary>
		/// Sort order based on the task acceptation date.
		/// </summary>
		public static readonly string SORTING_SORTCOLUMN_ACCPETATION_DATE = "ACCDATE";
		/// <summary>
		/// Sort order based on the next polling date.
		/// </summary>
		public static readonly string SORTING_SORTCOLUMN_NEXT_POLL_DATE = "POLLDATE";
		/// <summary>
		/// Sort order based on the task operator.
		/// </summary>
		public static readonly string SORTING_SORTCOLUMN_OPERATOR = "OPERATOR";
		/// <summary>
		/// Sort order based on the task execution id.
		/// </summary>
		public static readonly string SORTING_SORTCOLUMN_EXECUTION_ID = "EXECID";
		/// <summary>
		/// Sort order based on the task priority.
		/// </summary>
		public static readonly string SORTING_SORTCOLUMN_PRIORITY = "PRIORITY";
		/// <summary>
		/// Sort order based on the task timeout.
		/// </summary>
		public static readonly string SORTING_SORTCOLUMN_TIMEOUT = "TIMEOUT";
		/// <summary>
		/// All valid enum items.
		/// </summary>
		public static readonly string[] ALL_SORTING_SORTCOLUMN = { SORTING_SORTCOLUMN_TASK_ID, SORTING_SORTCOLUMN_STATE, SORTING_SORTCOLUMN_CREATION_DATE, SORTING_SORTCOLUMN_ACCPETATION_DATE, SORTING_SORTCOLUMN_NEXT_POLL_DATE, SORTING_SORTCOLUMN_OPERATOR, SORTING_SORTCOLUMN_EXECUTION_ID, SORTING_SORTCOLUMN_PRIORITY, SORTING_SORTCOLUMN_TIMEOUT };

		[JsonProperty( PropertyName = "graphNames" )]
		public IList<MCode> GraphNames = new List<MCode>();
		[JsonProperty( PropertyName = "graphName" )]
		public MCode GraphName;
		[JsonProperty( PropertyName = "nodeTokenId" )]
		public MCode NodeTokenId;
		[JsonProperty( PropertyName = "executionId" )]
		public MCode ExecutionId;
		[JsonProperty( PropertyName = "taskId" )]
		public MCode TaskId;
		[JsonProperty( PropertyName = "canBeDoneBy" )]
		public MCode CanBeDoneBy;
		[JsonProperty( PropertyName = "operator" )]
		public MCode Operator;
		/// <summary>
		/// A nullable bool beside the Operator code, so the criteria can carry true, false or no
		/// value for it, independently of whether Operator is set.
		/// </summary>
		[JsonProperty( PropertyName = "hasOperator" )]
		public bool? HasOperator;
		[JsonProperty( PropertyName = "supervisedBy" )]
		public MCode SupervisedBy;
		[JsonProperty( PropertyName = "runningExecutionStartedBy" )]
		public MCode RunningExecutionStartedBy;
		/// <summary>
		/// MinCreateDate and MaxCreateDate are separate nullable bounds, and either can be set
		/// alone.
		/// </summary>
		[JsonProperty( PropertyName = "minCreateDate" )]
		public DateTime? MinCreateDate;
		[JsonProperty( PropertyName = "maxCreateDate" )]
		public DateTime? MaxCreateDate;
		[JsonProperty( PropertyName = "objectIds" )]
		public IList<MCode> ObjectIds = new List<MCode>();
		[JsonProperty( PropertyName = "objectTypes" )]
		public IList<MCode> ObjectTypes = new List<MCode>();
		[JsonProperty( PropertyName = "nodeName" )]
		public MCode NodeName;
		/// <summary>
		/// Type is an MCode here, whereas the task data's Type is a string; Types carries several
		/// codes alongside it.
		/// </summary>
		[JsonProperty( PropertyName = "type" )]
		public MCode Type;
		[JsonProperty( PropertyName = "types" )]
		public IList<MCode> Types = new List<MCode>();
		[JsonProperty( PropertyName = "chartProfileId" )]
		public MCode ChartProfileId;
		[JsonProperty( PropertyName = "action" )]
		public string Action;
		[JsonProperty( PropertyName = "actions" )]
		public IList<string> Actions = new List<string>();
		[JsonProperty( PropertyName = "hideLogicallyDeletedObjects" )]
		public bool? HideLogicallyDeletedObjects;
		[JsonProperty( PropertyName = "objectFieldFilters" )]
		public IList<MDCObjectSearchFilterOnField> ObjectFieldFilters = new List<MDCObjectSearchFilterOnField>();
		[JsonProperty( PropertyName = "objectSortOptions" )]
		public IList<MDCObjectSortOption> ObjectSortOptions = new List<MDCObjectSortOption>();
		[JsonProperty( PropertyName = "taskStates" )]
		public IList<MState> TaskStates = new List<MState>();
		[JsonProperty( PropertyName = "maxPollingDate" )]
		public DateTime? MaxPollingDate;
		[JsonProperty( PropertyName = "maxTimeoutDate" )]
		public DateTime? MaxTimeoutDate;
		[JsonProperty( PropertyName = "withTimeout" )]
		public bool? WithTimeout;
		[JsonProperty( PropertyName = "lockValue" )]
		public int? LockValue;
		[JsonProperty( PropertyName = "inError" )]
		public bool? InError;

		public MActiveTaskSearchCriteria() { InitializeSpecificFields(); }

		public MActiveTaskSearchCriteria( MActiveTaskSearchCriteria toCopy ) : base( toCopy )
		{
			// Every list field becomes a new list over the same elements, while single MCode
			// fields are cloned through their runtime type's one-argument constructor. A null list
			// in the source makes its List constructor throw.
			GraphNames = new List<MCode>( toCopy.GraphNames );
			GraphName = (toCopy.GraphName != null) ? (MCode)Activator.CreateInstance( toCopy.GraphName.GetType(), toCopy.GraphName ) : null;
			NodeTokenId = (toCopy.NodeTokenId != null) ? (MCode)Activator.CreateInstance( toCopy.NodeTokenId.GetType(), toCopy.NodeTokenId ) : null;
			ExecutionId = (toCopy.ExecutionId != null) ? (MCode)Activator.CreateInstance( toCopy.ExecutionId.GetType(), toCopy.ExecutionId ) : null;
			TaskId = (toCopy.TaskId != null) ? (MCode)Activator.CreateInstance( toCopy.TaskId.GetType(), toCopy.TaskId ) : null;
			CanBeDoneBy = (toCopy.CanBeDoneBy != null) ? (MCode)Activator.CreateInstance( toCopy.CanBeDoneBy.GetType(), toCopy.CanBeDoneBy ) : null;
			Operator = (toCopy.Operator != null) ? (MCode)Activator.CreateInstance( toCopy.Operator.GetType(), toCopy.Operator ) : null;
			HasOperator = toCopy.HasOperator;
			SupervisedBy = (toCopy.SupervisedBy != null) ? (MCode)Activator.CreateInstance( toCopy.SupervisedBy.GetType(), toCopy.SupervisedBy ) : null;
			RunningExecutionStartedBy = (toCopy.RunningExecutionStartedBy != null) ? (MCode)Activator.CreateInstance( toCopy.RunningExecutionStartedBy.GetType(), toCopy.RunningExecutionStartedBy ) : null;
			MinCreateDate = toCopy.MinCreateDate;
			MaxCreateDate = toCopy.MaxCreateDate;
			ObjectIds = new List<MCode>( toCopy.ObjectIds );
			ObjectTypes = new List<MCode>( toCopy.ObjectTypes );
			NodeName = (toCopy.NodeName != null) ? (MCode)Activator.CreateInstance( toCopy.NodeName.GetType(), toCopy.NodeName ) : null;
			Type = (toCopy.Type != null) ? (MCode)Activator.CreateInstance( toCopy.Type.GetType(), toCopy.Type ) : null;
			Types = new List<MCode>( toCopy.Types );
			ChartProfileId = (toCopy.ChartProfileId != null) ? (MCode)Activator.CreateInstance( toCopy.ChartProfileId.GetType(), toCopy.ChartProfileId ) : null;
			Action = toCopy.Action;
			Actions = new List<string>( toCopy.Actions );
			// Copied as is, so a null HideLogicallyDeletedObjects in the source stays null even
			// though the default constructor would set false.
			HideLogicallyDeletedObjects = toCopy.HideLogicallyDeletedObjects;
			ObjectFieldFilters = new List<MDCObjectSearchFilterOnField>( toCopy.ObjectFieldFilters );
			ObjectSortOptions = new List<MDCObjectSortOption>( toCopy.ObjectSortOptions );
			// Unlike the single MCode fields above, the MState items in TaskStates are shared with
			// the source, not cloned.
			TaskStates = new List<MState>( toCopy.TaskStates );
			MaxPollingDate = toCopy.MaxPollingDate;
			MaxTimeoutDate = toCopy.MaxTimeoutDate;
			WithTimeout = toCopy.WithTimeout;
			LockValue = toCopy.LockValue;
			InError = toCopy.InError;

		}

		/// <summary>
		/// Runs the MSearchCriteria defaults first and then sets HideLogicallyDeletedObjects back
		/// to false, e.g. a reused criteria that held null or true ends up false.
		/// </summary>
		public override void Initialize() { base.Initialize(); InitializeSpecificFields(); }

		private void InitializeSpecificFields()
		{
			// This is the only default this level applies; every other filter keeps the value from
			// its field initializer or its C# default.
			HideLogicallyDeletedObjects = false;
		}
	}
}
