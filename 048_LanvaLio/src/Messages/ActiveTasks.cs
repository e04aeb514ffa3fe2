/*
 * Serializable message types for workflow actions and active tasks, mapped to JSON by Newtonsoft
 * property names, with task data extended by MActiveTaskInfo and then MActiveTaskFullInfo. Every
 * class follows one pattern. The default constructor calls its own private
 * InitializeSpecificFields. The copy constructor chains to the base copy constructor. It clones
 * each single nested message object by invoking its runtime type's one-argument constructor,
 * copies lists into new lists that share their elements, and assigns strings and value types
 * directly. The virtual Initialize runs the base class first and then re-applies this class's
 * defaults.
 */
using System;
using Newtonsoft.Json;
using System.Collections.Generic;


using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Message of 'ActionSetVariables'
	/// </summary>
	[Serializable()]
	public class MActionSetVariables : MAction
	{
		/// <summary>
		/// Starts as an empty list, so a default-constructed or deserialized message without
		/// "assignments" still has a non-null collection for the copy constructor to read.
		/// </summary>
		[JsonProperty(PropertyName = "assignments")]
		public IList<MActionAssignment> Assignments { get; set; } = new List<MActionAssignment>();

		#region Constructors

		/// <summary>
		/// Default constructor
		/// </summary>
		public MActionSetVariables()
		{
			// The implicit MAction default constructor runs before this body; this class's own
			// InitializeSpecificFields then runs and sets nothing.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="toCopy"></param>
		public MActionSetVariables(MActionSetVariables toCopy) : base(toCopy)
		{
			// The new list holds the same MActionAssignment references, so adding or removing
			// items on the copy leaves the source list alone, but editing an assignment changes
			// both. If the source list was set to null, the List constructor throws
			// ArgumentNullException.
			Assignments = new List<MActionAssignment>(toCopy.Assignments);
		}

		#endregion

		/// <summary>
		/// Runs MAction's initialization before this class's defaults, so a subclass default always
		/// overrides a base one. Lists are not cleared by this call.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}

		/// <summary>
		/// Has nothing to set, so Initialize on this class only has the effect of
		/// MAction.Initialize.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}
	}

	/// <summary>
	/// Message of 'ActionUpdateCurrentIndexCard'
	/// </summary>
	[Serializable()]
	public class MActionUpdateCurrentIndexCard : MAction
	{
		[JsonProperty(PropertyName = "indexModels")]
		public IList<MCode> IndexModels { get; set; } = new List<MCode>();

		#region Constructors

		/// <summary>
		/// Default constructor
		/// </summary>
		public MActionUpdateCurrentIndexCard()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="toCopy"></param>
		public MActionUpdateCurrentIndexCard(MActionUpdateCurrentIndexCard toCopy) : base(toCopy)
		{
			IndexModels = new List<MCode>(toCopy.IndexModels);
			// A plain bool is copied by value.
			FailOnIndexModelMismatch = toCopy.FailOnIndexModelMismatch;
			// Activator builds a new object of the source's runtime type, so a subclass of
			// MIndexCard stays that subclass. It does this by calling the constructor that takes
			// the source instance. If that type has no such constructor, a MissingMethodException
			// is thrown. A null source stays null.
			IndexCardExpression = toCopy.IndexCardExpression != null ? (MIndexCard)Activator.CreateInstance(toCopy.IndexCardExpression.GetType(), toCopy.IndexCardExpression) : null;
		}

		#endregion

		[JsonProperty(PropertyName = "failOnIndexModelMismatch")]
		public bool FailOnIndexModelMismatch { get; set; }

		[JsonProperty(PropertyName = "indexCardExpression")]
		public MIndexCard IndexCardExpression { get; set; }

		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
			// False is already the bool default at construction; the explicit assignment matters
			// when Initialize is called later, resetting a value that was set to true.
			FailOnIndexModelMismatch = false;
		}
	}

	/// <summary>
	/// Message of 'ActionUpdateIndexCard'
	/// </summary>
	[Serializable()]
	public class MActionUpdateIndexCard : MAction
	{
		[JsonProperty(PropertyName = "indexModels")]
		public IList<MCode> IndexModels { get; set; } = new List<MCode>();

		#region Constructors

		/// <summary>
		/// Default constructor
		/// </summary>
		public MActionUpdateIndexCard()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="toCopy"></param>
		public MActionUpdateIndexCard(MActionUpdateIndexCard toCopy) : base(toCopy)
		{
			// Strings are immutable, so sharing the same reference with the source is equivalent
			// to copying it.
			ObjectExpression = toCopy.ObjectExpression;
			IndexModels = new List<MCode>(toCopy.IndexModels);
			FailOnIndexModelMismatch = toCopy.FailOnIndexModelMismatch;
			// This is the same runtime-type clone as in MActionUpdateCurrentIndexCard, so the copy
			// never shares its index card object with the source.
			IndexCardExpression = toCopy.IndexCardExpression != null ? (MIndexCard)Activator.CreateInstance(toCopy.IndexCardExpression.GetType(), toCopy.IndexCardExpression) : null;
		}

		#endregion

		[JsonProperty(PropertyName = "objectExpression")]
		public string ObjectExpression { get; set; }

		[JsonProperty(PropertyName = "failOnIndexModelMismatch")]
		public bool FailOnIndexModelMismatch { get; set; }

		[JsonProperty(PropertyName = "indexCardExpression")]
		public MIndexCard IndexCardExpression { get; set; }

		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
			// Resets the flag to false whenever Initialize is called, as in
			// MActionUpdateCurrentIndexCard.
			FailOnIndexModelMismatch = false;
		}
	}

	/// <summary>
	/// Message of 'ActionUpdateSecurity'
	/// </summary>
	[Serializable()]
	public class MActionUpdateSecurity : MAction
	{
		#region Constructors

		/// <summary>
		/// Default constructor
		/// </summary>
		public MActionUpdateSecurity()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="toCopy"></param>
		public MActionUpdateSecurity(MActionUpdateSecurity toCopy) : base(toCopy)
		{
			ObjectCodeExpression = toCopy.ObjectCodeExpression;
			// ObjectCodeExpression is shared as an immutable string. SecuritySettings is cloned
			// through its runtime type's copy constructor, so later edits to either settings
			// object do not reach the other.
			SecuritySettings = toCopy.SecuritySettings != null ? (MActionSecuritySettings)Activator.CreateInstance(toCopy.SecuritySettings.GetType(), toCopy.SecuritySettings) : null;
		}

		#endregion

		[JsonProperty(PropertyName = "objectCodeExpression")]
		public string ObjectCodeExpression { get; set; }

		[JsonProperty(PropertyName = "securitySettings")]
		public MActionSecuritySettings SecuritySettings { get; set; }

		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}

	/// <summary>
	/// Message of 'ActionUpdateWorkflowForm'
	/// </summary>
	[Serializable()]
	public class MActionUpdateWorkflowForm : MAction
	{
		#region Constructors

		/// <summary>
		/// Default constructor
		/// </summary>
		public MActionUpdateWorkflowForm()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="toCopy"></param>
		public MActionUpdateWorkflowForm(MActionUpdateWorkflowForm toCopy) : base(toCopy)
		{
			// A null form expression stays null. Otherwise a new instance of the same MWFForm
			// subtype is built from the source.
			WorkflowFormExpression = toCopy.WorkflowFormExpression != null ? (MWFForm)Activator.CreateInstance(toCopy.WorkflowFormExpression.GetType(), toCopy.WorkflowFormExpression) : null;
		}

		#endregion

		[JsonProperty(PropertyName = "workflowFormExpression")]
		public MWFForm WorkflowFormExpression { get; set; }

		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}

	/// <summary>
	/// Message of 'ActiveTaskData'
	/// </summary>
	[Serializable()]
	public class MActiveTaskData : IMessage
	{
		#region Constructors

		/// <summary>
		/// Default constructor
		/// </summary>
		public MActiveTaskData()
		{
			// Because this class implements IMessage directly, no base constructor adds state.
			// Default construction therefore leaves Source at Workflow, the list properties empty,
			// and everything else at its type default.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="toCopy"></param>
		public MActiveTaskData(MActiveTaskData toCopy)
		{
			// This constructor has no base to chain to and does not call InitializeSpecificFields,
			// so Source keeps the source's value instead of being reset to Workflow. The property
			// initializers create four empty lists that are replaced below.
			Source = toCopy.Source;
			// Each MCode identifier is cloned independently. A null in the source gives null in
			// the copy, and a non-null one gives a new object of the same runtime type.
			GraphId = toCopy.GraphId != null ? (MCode)Activator.CreateInstance(toCopy.GraphId.GetType(), toCopy.GraphId) : null;
			GraphName = toCopy.GraphName != null ? (MCode)Activator.CreateInstance(toCopy.GraphName.GetType(), toCopy.GraphName) : null;
			NodeId = toCopy.NodeId != null ? (MCode)Activator.CreateInstance(toCopy.NodeId.GetType(), toCopy.NodeId) : null;
			NodeName = toCopy.NodeName != null ? (MCode)Activator.CreateInstance(toCopy.NodeName.GetType(), toCopy.NodeName) : null;
			ExecutionId = toCopy.ExecutionId != null ? (MCode)Activator.CreateInstance(toCopy.ExecutionId.GetType(), toCopy.ExecutionId) : null;
			NodeTokenId = toCopy.NodeTokenId != null ? (MCode)Activator.CreateInstance(toCopy.NodeTokenId.GetType(), toCopy.NodeTokenId) : null;
			// DateTime and DateTime? are value types, so these assignments copy the values
			// outright.
			CreationDate = toCopy.CreationDate;
			TimeoutDate = toCopy.TimeoutDate;
			// State is cloned like the MCode fields, through its runtime type's copy constructor.
			State = toCopy.State != null ? (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : null;
			Type = toCopy.Type;
			InError = toCopy.InError;
			Action = toCopy.Action;
			Priority = toCopy.Priority;
			// The four operator and supervisor lists become new lists sharing MCode elements. Any
			// of them being null in the source makes this constructor throw ArgumentNullException.
			Operators = new List<MCode>(toCopy.Operators);
			OperatorsGroups = new List<MCode>(toCopy.OperatorsGroups);
			Supervisors = new List<MCode>(toCopy.Supervisors);
			SupervisorsGroups = new List<MCode>(toCopy.SupervisorsGroups);
			LimitDate1 = toCopy.LimitDate1;
			LimitDate2 = toCopy.LimitDate2;
		}

		#endregion

		[JsonProperty(PropertyName = "source")]
		public EActiveTaskSource Source { get; set; }

		[JsonProperty(PropertyName = "graphId")]
		public MCode GraphId { get; set; }

		[JsonProperty(PropertyName = "graphName")]
		public MCode GraphName { get; set; }

		[JsonProperty(PropertyName = "nodeId")]
		public MCode NodeId { get; set; }

		[JsonProperty(PropertyName = "nodeName")]
		public MCode NodeName { get; set; }

		[JsonProperty(PropertyName = "executionId")]
		public MCode ExecutionId { get; set; }

		[JsonProperty(PropertyName = "nodeTokenId")]
		public MCode NodeTokenId { get; set; }

		/// <summary>
		/// CreationDate is not nullable, so a message that never sets it, or JSON without
		/// "creationDate", holds DateTime.MinValue rather than null.
		/// </summary>
		[JsonProperty(PropertyName = "creationDate")]
		public DateTime CreationDate { get; set; }

		/// <summary>
		/// TimeoutDate, LimitDate1 and LimitDate2 are nullable, so a missing value is represented
		/// as null, which stays distinct from MinValue.
		/// </summary>
		[JsonProperty(PropertyName = "timeoutDate")]
		public DateTime? TimeoutDate { get; set; }

		[JsonProperty(PropertyName = "state")]
		public MState State { get; set; }

		[JsonProperty(PropertyName = "type")]
		public string Type { get; set; }

		[JsonProperty(PropertyName = "inError")]
		public bool InError { get; set; }

		[JsonProperty(PropertyName = "action")]
		public string Action { get; set; }

		[JsonProperty(PropertyName = "priority")]
		public int Priority { get; set; }

		/// <summary>
		/// With Newtonsoft's default object creation handling, deserialization adds JSON items into
		/// this existing empty list, so the result holds exactly the JSON entries.
		/// </summary>
		[JsonProperty(PropertyName = "operators")]
		public IList<MCode> Operators { get; set; } = new List<MCode>();

		[JsonProperty(PropertyName = "operatorsGroups")]
		public IList<MCode> OperatorsGroups { get; set; } = new List<MCode>();

		[JsonProperty(PropertyName = "supervisors")]
		public IList<MCode> Supervisors { get; set; } = new List<MCode>();

		[JsonProperty(PropertyName = "supervisorsGroups")]
		public IList<MCode> SupervisorsGroups { get; set; } = new List<MCode>();

		[JsonProperty(PropertyName = "limitDate1")]
		public DateTime? LimitDate1 { get; set; }

		[JsonProperty(PropertyName = "limitDate2")]
		public DateTime? LimitDate2 { get; set; }

		/// <summary>
		/// Subclasses override this and call base first. For an MActiveTaskFullInfo, the order is
		/// MActiveTaskData, then MActiveTaskInfo, then MActiveTaskFullInfo, and only Source gets a
		/// value. No other property is touched.
		/// </summary>
		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
			// This is the only default in the task data hierarchy. It is applied by the default
			// constructor and by Initialize, but not by the copy constructor.
			Source = LanvaLio.Enums.EActiveTaskSource.Workflow;
		}
	}

	/// <summary>
	/// Message of 'ActiveTaskFullInfo'
	/// </summary>
	[Serializable()]
	public class MActiveTaskFullInfo : MActiveTaskInfo
	{
		/// <summary>
		/// These three nested info objects sit on top of the fields inherited from MActiveTaskInfo
		/// and MActiveTaskData, and stay null until assigned.
		/// </summary>
		[JsonProperty(PropertyName = "objectShortInfo")]
		public MDCObjectShortInfo ObjectShortInfo { get; set; }

		[JsonProperty(PropertyName = "graphShortInfo")]
		public MWFGraphShortInfo GraphShortInfo { get; set; }

		[JsonProperty(PropertyName = "nodeInfo")]
		public MWFNode NodeInfo { get; set; }

		#region Constructors

		/// <summary>
		/// Default constructor
		/// </summary>
		public MActiveTaskFullInfo()
		{
			// Construction runs MActiveTaskData's constructor, which sets Source to Workflow, then
			// MActiveTaskInfo's and this class's empty initializers.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="toCopy"></param>
		public MActiveTaskFullInfo(MActiveTaskFullInfo toCopy) : base(toCopy)
		{
			// base(toCopy) has already copied the MActiveTaskData and MActiveTaskInfo layers, so
			// only the three nested objects are cloned here, each keeping its runtime type.
			ObjectShortInfo = toCopy.ObjectShortInfo != null ? (MDCObjectShortInfo)Activator.CreateInstance(toCopy.ObjectShortInfo.GetType(), toCopy.ObjectShortInfo) : null;
			GraphShortInfo = toCopy.GraphShortInfo != null ? (MWFGraphShortInfo)Activator.CreateInstance(toCopy.GraphShortInfo.GetType(), toCopy.GraphShortInfo) : null;
			NodeInfo = toCopy.NodeInfo != null ? (MWFNode)Activator.CreateInstance(toCopy.NodeInfo.GetType(), toCopy.NodeInfo) : null;
		}

		#endregion

		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}

	/// <summary>
	/// Message of 'ActiveTaskInfo'
	/// </summary>
	[Serializable()]
	public class MActiveTaskInfo : MActiveTaskData
	{
		/// <summary>
		/// Adds Id, TaskId, ObjectId and Operator codes, a TaskState kept separately from the
		/// inherited State, two optional dates and error text to the MActiveTaskData fields.
		/// </summary>
		[JsonProperty(PropertyName = "id")]
		public MCode Id { get; set; }

		[JsonProperty(PropertyName = "taskId")]
		public MCode TaskId { get; set; }

		[JsonProperty(PropertyName = "taskState")]
		public MState TaskState { get; set; }

		[JsonProperty(PropertyName = "objectId")]
		public MCode ObjectId { get; set; }

		/// <summary>
		/// A null AcceptationDate or NextPollingDate means the value is unset. It survives copying
		/// as null.
		/// </summary>
		[JsonProperty(PropertyName = "acceptationDate")]
		public DateTime? AcceptationDate { get; set; }

		[JsonProperty(PropertyName = "nextPollingDate")]
		public DateTime? NextPollingDate { get; set; }

		[JsonProperty(PropertyName = "operator")]
		public MCode Operator { get; set; }

		[JsonProperty(PropertyName = "errorMessage")]
		public string ErrorMessage { get; set; }

		[JsonProperty(PropertyName = "errorDetails")]
		public string ErrorDetails { get; set; }

		#region Constructors

		/// <summary>
		/// Default constructor
		/// </summary>
		public MActiveTaskInfo()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="toCopy"></param>
		public MActiveTaskInfo(MActiveTaskInfo toCopy) : base(toCopy)
		{
			// The inherited properties, Source included, were already copied by the
			// MActiveTaskData copy constructor through base(toCopy).
			Id = toCopy.Id != null ? (MCode)Activator.CreateInstance(toCopy.Id.GetType(), toCopy.Id) : null;
			TaskId = toCopy.TaskId != null ? (MCode)Activator.CreateInstance(toCopy.TaskId.GetType(), toCopy.TaskId) : null;
			TaskState = toCopy.TaskState != null ? (MState)Activator.CreateInstance(toCopy.TaskState.GetType(), toCopy.TaskState) : null;
			ObjectId = toCopy.ObjectId != null ? (MCode)Activator.CreateInstance(toCopy.ObjectId.GetType(), toCopy.ObjectId) : null;
			AcceptationDate = toCopy.AcceptationDate;
			NextPollingDate = toCopy.NextPollingDate;
			Operator = toCopy.Operator != null ? (MCode)Activator.CreateInstance(toCopy.Operator.GetType(), toCopy.Operator) : null;
			// The error texts are shared string references, which is safe to treat as a copy
			// because strings cannot change.
			ErrorMessage = toCopy.ErrorMessage;
			ErrorDetails = toCopy.ErrorDetails;
		}

		#endregion

		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}

	/// <summary>
	/// Message of 'ActiveTaskSearchCriteria'
	/// </summary>
	[Serializable()]
	public class MActiveTaskSearchCriteria : MSearchCriteria
	{
		/// <summary>
		/// These column codes are const strings, so their values are compiled into any code that
		/// uses them, and changing one requires recompiling those callers.
		/// </summary>
		public static class SortingSortColumn
		{
			public const string TaskId = "ID";
			public const string State = "STATE";
			public const string CreationDate = "CREATEDATE";
			public const string AccpetationDate = "ACCDATE";
			public const string NextPollDate = "POLLDATE";
			public const string Operator = "OPERATOR";
			public const string ExecutionId = "EXECID";
			public const string Priority = "PRIORITY";
			public const string Timeout = "TIMEOUT";
		}

		[JsonProperty(PropertyName = "graphName")]
		public MCode GraphName { get; set; }

		[JsonProperty(PropertyName = "nodeTokenId")]
		public MCode NodeTokenId { get; set; }

		[JsonProperty(PropertyName = "executionId")]
		public MCode ExecutionId { get; set; }

		[JsonProperty(PropertyName = "taskId")]
		public MCode TaskId { get; set; }

		[JsonProperty(PropertyName = "canBeDoneBy")]
		public MCode CanBeDoneBy { get; set; }

		[JsonProperty(PropertyName = "operator")]
		public MCode Operator { get; set; }

		/// <summary>
		/// Nullable bools here have three distinct values (null, true and false), and the copy
		/// constructor carries null through unchanged.
		/// </summary>
		[JsonProperty(PropertyName = "hasOperator")]
		public bool? HasOperator { get; set; }

		[JsonProperty(PropertyName = "supervisedBy")]
		public MCode SupervisedBy { get; set; }

		[JsonProperty(PropertyName = "runningExecutionStartedBy")]
		public MCode RunningExecutionStartedBy { get; set; }

		/// <summary>
		/// The Min/Max date pairs are independent nullable values. Nothing in this class checks
		/// that a minimum is not later than its maximum.
		/// </summary>
		[JsonProperty(PropertyName = "minCreateDate")]
		public DateTime? MinCreateDate { get; set; }

		[JsonProperty(PropertyName = "maxCreateDate")]
		public DateTime? MaxCreateDate { get; set; }

		[JsonProperty(PropertyName = "hasLimitDate")]
		public bool? HasLimitDate { get; set; }

		[JsonProperty(PropertyName = "hasLimitDate1Crossed")]
		public bool? HasLimitDate1Crossed { get; set; }

		[JsonProperty(PropertyName = "hasLimitDate2Crossed")]
		public bool? HasLimitDate2Crossed { get; set; }

		[JsonProperty(PropertyName = "minLimitDate1")]
		public DateTime? MinLimitDate1 { get; set; }

		[JsonProperty(PropertyName = "maxLimitDate1")]
		public DateTime? MaxLimitDate1 { get; set; }

		[JsonProperty(PropertyName = "minLimitDate2")]
		public DateTime? MinLimitDate2 { get; set; }

		[JsonProperty(PropertyName = "maxLimitDate2")]
		public DateTime? MaxLimitDate2 { get; set; }

		/// <summary>
		/// The single and list forms coexist (GraphName and GraphNames, NodeName and NodeNames,
		/// Type and Types, Action and Actions). Each form is copied on its own, and this class does
		/// not reconcile them.
		/// </summary>
		[JsonProperty(PropertyName = "graphNames")]
		public IList<MCode> GraphNames { get; set; } = new List<MCode>();

		[JsonProperty(PropertyName = "objectIds")]
		public IList<MCode> ObjectIds { get; set; } = new List<MCode>();

		[JsonProperty(PropertyName = "objectTypes")]
		public IList<MCode> ObjectTypes { get; set; } = new List<MCode>();

		[JsonProperty(PropertyName = "nodeName")]
		public MCode NodeName { get; set; }

		[JsonProperty(PropertyName = "nodeNames")]
		public IList<MCode> NodeNames { get; set; } = new List<MCode>();

		[JsonProperty(PropertyName = "type")]
		public MCode Type { get; set; }

		[JsonProperty(PropertyName = "types")]
		public IList<MCode> Types { get; set; } = new List<MCode>();

		[JsonProperty(PropertyName = "chartProfileId")]
		public MCode ChartProfileId { get; set; }

		[JsonProperty(PropertyName = "action")]
		public string Action { get; set; }

		[JsonProperty(PropertyName = "actions")]
		public IList<string> Actions { get; set; } = new List<string>();

		[JsonProperty(PropertyName = "hideLogicallyDeletedObjects")]
		public bool? HideLogicallyDeletedObjects { get; set; }

		[JsonProperty(PropertyName = "objectFieldFilters")]
		public IList<MDCObjectSearchFilterOnField> ObjectFieldFilters { get; set; } = new List<MDCObjectSearchFilterOnField>();

		[JsonProperty(PropertyName = "objectSortOptions")]
		public IList<MDCObjectSortOption> ObjectSortOptions { get; set; } = new List<MDCObjectSortOption>();

		[JsonProperty(PropertyName = "taskStates")]
		public IList<MState> TaskStates { get; set; } = new List<MState>();

		[JsonProperty(PropertyName = "maxPollingDate")]
		public DateTime? MaxPollingDate { get; set; }

		[JsonProperty(PropertyName = "maxTimeoutDate")]
		public DateTime? MaxTimeoutDate { get; set; }

		[JsonProperty(PropertyName = "withTimeout")]
		public bool? WithTimeout { get; set; }

		/// <summary>
		/// LockValue is null unless set, and is copied as a plain nullable value.
		/// </summary>
		[JsonProperty(PropertyName = "lockValue")]
		public int? LockValue { get; set; }

		[JsonProperty(PropertyName = "inError")]
		public bool? InError { get; set; }

		#region Constructors

		/// <summary>
		/// Default constructor
		/// </summary>
		public MActiveTaskSearchCriteria()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="toCopy"></param>
		public MActiveTaskSearchCriteria(MActiveTaskSearchCriteria toCopy) : base(toCopy)
		{
			// The copy follows the same rules throughout: MCode values are cloned by runtime type,
			// nullable values and strings are assigned, and lists become new lists sharing their
			// elements. Any source list that is null makes it throw ArgumentNullException.
			GraphName = toCopy.GraphName != null ? (MCode)Activator.CreateInstance(toCopy.GraphName.GetType(), toCopy.GraphName) : null;
			NodeTokenId = toCopy.NodeTokenId != null ? (MCode)Activator.CreateInstance(toCopy.NodeTokenId.GetType(), toCopy.NodeTokenId) : null;
			ExecutionId = toCopy.ExecutionId != null ? (MCode)Activator.CreateInstance(toCopy.ExecutionId.GetType(), toCopy.ExecutionId) : null;
			TaskId = toCopy.TaskId != null ? (MCode)Activator.CreateInstance(toCopy.TaskId.GetType(), toCopy.TaskId) : null;
			CanBeDoneBy = toCopy.CanBeDoneBy != null ? (MCode)Activator.CreateInstance(toCopy.CanBeDoneBy.GetType(), toCopy.CanBeDoneBy) : null;
			Operator = toCopy.Operator != null ? (MCode)Activator.CreateInstance(toCopy.Operator.GetType(), toCopy.Operator) : null;
			HasOperator = toCopy.HasOperator;
			SupervisedBy = toCopy.SupervisedBy != null ? (MCode)Activator.CreateInstance(toCopy.SupervisedBy.GetType(), toCopy.SupervisedBy) : null;
			RunningExecutionStartedBy = toCopy.RunningExecutionStartedBy != null ? (MCode)Activator.CreateInstance(toCopy.RunningExecutionStartedBy.GetType(), toCopy.RunningExecutionStartedBy) : null;
			MinCreateDate = toCopy.MinCreateDate;
			MaxCreateDate = toCopy.MaxCreateDate;
			HasLimitDate = toCopy.HasLimitDate;
			HasLimitDate1Crossed = toCopy.HasLimitDate1Crossed;
			HasLimitDate2Crossed = toCopy.HasLimitDate2Crossed;
			MinLimitDate1 = toCopy.MinLimitDate1;
			MaxLimitDate1 = toCopy.MaxLimitDate1;
			MinLimitDate2 = toCopy.MinLimitDate2;
			MaxLimitDate2 = toCopy.MaxLimitDate2;
			GraphNames = new List<MCode>(toCopy.GraphNames);
			ObjectIds = new List<MCode>(toCopy.ObjectIds);
			ObjectTypes = new List<MCode>(toCopy.ObjectTypes);
			NodeName = toCopy.NodeName != null ? (MCode)Activator.CreateInstance(toCopy.NodeName.GetType(), toCopy.NodeName) : null;
			NodeNames = new List<MCode>(toCopy.NodeNames);
			Type = toCopy.Type != null ? (MCode)Activator.CreateInstance(toCopy.Type.GetType(), toCopy.Type) : null;
			this.Types = new List<MCode>(toCopy.Types);
			ChartProfileId = toCopy.ChartProfileId != null ? (MCode)Activator.CreateInstance(toCopy.ChartProfileId.GetType(), toCopy.ChartProfileId) : null;
			Action = toCopy.Action;
			Actions = new List<string>(toCopy.Actions);
			HideLogicallyDeletedObjects = toCopy.HideLogicallyDeletedObjects;
			// Filter and sort option objects are shared with the source, so changing a filter on
			// the copy changes it on the original too.
			ObjectFieldFilters = new List<MDCObjectSearchFilterOnField>(toCopy.ObjectFieldFilters);
			ObjectSortOptions = new List<MDCObjectSortOption>(toCopy.ObjectSortOptions);
			TaskStates = new List<MState>(toCopy.TaskStates);
			MaxPollingDate = toCopy.MaxPollingDate;
			MaxTimeoutDate = toCopy.MaxTimeoutDate;
			WithTimeout = toCopy.WithTimeout;
			LockValue = toCopy.LockValue;
			InError = toCopy.InError;
		}

		#endregion

		/// <summary>
		/// This runs MSearchCriteria's initialization first, then sets HideLogicallyDeletedObjects
		/// back to false. No other criteria are cleared.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
			// After construction or Initialize this is false, not null, so a caller wanting null
			// must assign it afterwards. The copy constructor keeps whatever the source held, null
			// included.
			HideLogicallyDeletedObjects = false;
		}
	}

	/// <summary>
	/// Message of 'ActiveTaskSummaryInfo'
	/// </summary>
	[Serializable()]
	public class MActiveTaskSummaryInfo : MBaseSummaryInfo
	{
		/// <summary>
		/// In this summary, State is an MCode rather than the MState used by MActiveTaskData, and
		/// ReservedTask is a nullable int.
		/// </summary>
		[JsonProperty(PropertyName = "nodeCode")]
		public MCode NodeCode { get; set; }

		[JsonProperty(PropertyName = "nodeLabel")]
		public string NodeLabel { get; set; }

		[JsonProperty(PropertyName = "inError")]
		public bool InError { get; set; }

		[JsonProperty(PropertyName = "state")]
		public MCode State { get; set; }

		[JsonProperty(PropertyName = "reservedTask")]
		public int? ReservedTask { get; set; }

		#region Constructors

		/// <summary>
		/// Default constructor
		/// </summary>
		public MActiveTaskSummaryInfo()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="toCopy"></param>
		public MActiveTaskSummaryInfo(MActiveTaskSummaryInfo toCopy) : base(toCopy)
		{
			// base(toCopy) copies the MBaseSummaryInfo part; here the two MCode values are cloned
			// by runtime type and the rest are assigned directly.
			NodeCode = toCopy.NodeCode != null ? (MCode)Activator.CreateInstance(toCopy.NodeCode.GetType(), toCopy.NodeCode) : null;
			NodeLabel = toCopy.NodeLabel;
			InError = toCopy.InError;
			State = toCopy.State != null ? (MCode)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : null;
			ReservedTask = toCopy.ReservedTask;
		}

		#endregion

		/// <summary>
		/// This class adds no defaults of its own, so the result is whatever
		/// MBaseSummaryInfo.Initialize sets.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}
}
