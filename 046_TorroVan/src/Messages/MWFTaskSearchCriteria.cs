using TorroVan.LowLevel;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
  /// <summary>
  /// Search criteria for workflow tasks
  /// </summary>
  [Serializable]
  public class MWFTaskSearchCriteria : MSearchCriteria
  {
    /// <summary>
    /// Name of the graph
    /// </summary>
    [JsonProperty(PropertyName = "graphName")]
    public MCode GraphName;
    /// <summary>
    /// Node token identifier
    /// </summary>
    [JsonProperty(PropertyName = "nodeTokenId")]
    public MCode NodeTokenId;
    /// <summary>
    /// Execution identifier
    /// </summary>
    [JsonProperty(PropertyName = "executionId")]
    public MCode ExecutionId;
    /// <summary>
    /// User able to do the task (Operator user or role)
    /// </summary>
    [JsonProperty(PropertyName = "canBeDoneBy")]
    public MCode CanBeDoneBy;
    /// <summary>
    /// Task operator user
    /// </summary>
    [JsonProperty(PropertyName = "operator")]
    public MCode Operator;
    /// <summary>
    /// User able to supervise the task operator user
    /// </summary>
    [JsonProperty(PropertyName = "supervisedBy")]
    public MCode SupervisedBy;
    /// <summary>
    /// User that has started the execution that contains the task
    /// </summary>
    [JsonProperty(PropertyName = "runningExecutionStartedBy")]
    public MCode RunningExecutionStartedBy;
    /// <summary>
    /// Minimal creation date
    /// </summary>
    [JsonProperty(PropertyName = "minCreateDate")]
    public DateTime? MinCreateDate;
    /// <summary>
    /// Maximal creation date
    /// </summary>
    [JsonProperty(PropertyName = "maxCreateDate")]
    public DateTime? MaxCreateDate;
    /// <summary>
    /// Minimal end date
    /// </summary>
    [JsonProperty(PropertyName = "minEndDate")]
    public DateTime? MinEndDate;
    /// <summary>
    /// Maximal end date
    /// </summary>
    [JsonProperty(PropertyName = "maxEndDate")]
    public DateTime? MaxEndDate;
    /// <summary>
    /// Criteria that indicates the notification type the task notification does not have to be generated for as it requires no notification of this type.
    /// </summary>
    [JsonProperty(PropertyName = "noNotificationForType")]
    public string NoNotificationForType;
    /// <summary>
    /// Criteria that indicates the user the task notification does not have to be generated for as it requires no notification for this user.
    /// </summary>
    [JsonProperty(PropertyName = "noNotificationForUser")]
    public MCode NoNotificationForUser;
    /// <summary>
    /// All 'Created' tasks.
    /// </summary>
    public static readonly string NONOTIFICATIONFORTYPE_CREATED = "C";
    /// <summary>
    /// All 'Accepted' tasks.
    /// </summary>
    public static readonly string NONOTIFICATIONFORTYPE_ACCEPTED = "A";
    /// <summary>
    /// All 'Canceled' tasks. (generally due to a refusal)
    /// </summary>
    public static readonly string NONOTIFICATIONFORTYPE_CANCELED = "X";
    /// <summary>
    /// All 'Completed' tasks.
    /// </summary>
    public static readonly string NONOTIFICATIONFORTYPE_COMPLETED = "F";
    /// <summary>
    /// All possible values
    /// </summary>
    public static readonly string[] ALL_NONOTIFICATIONFORTYPE = new string[] { NONOTIFICATIONFORTYPE_CREATED, NONOTIFICATIONFORTYPE_ACCEPTED, NONOTIFICATIONFORTYPE_CANCELED, NONOTIFICATIONFORTYPE_COMPLETED };

    /// <summary>
    /// Identifier of the task
    /// </summary>
    public static readonly string SORTING_SORTCOLUMN_TASK_ID = "ID";
    /// <summary>
    /// State of the task
    /// </summary>
    public static readonly string SORTING_SORTCOLUMN_STATE = "STATE";
    /// <summary>
    /// Creation date of the task
    /// </summary>
    public static readonly string SORTING_SORTCOLUMN_CREATION_DATE = "CREATEDATE";
    /// <summary>
    /// Acceptation date of the task
    /// </summary>
    public static readonly string SORTING_SORTCOLUMN_ACCPETATION_DATE = "ACCDATE";
    /// <summary>
    /// Completion date of the task
    /// </summary>
    public static readonly string SORTING_SORTCOLUMN_COMPLETION_DATE = "COMPLDATE";
    /// <summary>
    /// User that has completed the task
    /// </summary>
    public static readonly string SORTING_SORTCOLUMN_COMPLETION_USER = "COMPLUSER";
    /// <summary>
    /// Identifier of the execution
    /// </summary>
    public static readonly string SORTING_SORTCOLUMN_EXECUTION_ID = "EXECID";
    /// <summary>
    /// All possible values
    /// </summary>
    public static readonly string[] ALL_SORTING_SORTCOLUMN = new string[] { SORTING_SORTCOLUMN_TASK_ID, SORTING_SORTCOLUMN_STATE, SORTING_SORTCOLUMN_CREATION_DATE, SORTING_SORTCOLUMN_ACCPETATION_DATE, SORTING_SORTCOLUMN_COMPLETION_DATE, SORTING_SORTCOLUMN_COMPLETION_USER, SORTING_SORTCOLUMN_EXECUTION_ID };

    /// <summary>
    /// List of the object ids to search
    /// </summary>
    [JsonProperty(PropertyName = "objectIds")]
    public IList<MCode> ObjectIds = new List<MCode>();
    /// <summary>
    /// List of object types to search
    /// </summary>
    [JsonProperty(PropertyName = "objectTypes")]
    public IList<MCode> ObjectTypes = new List<MCode>();
    /// <summary>
    /// Filters to apply on application object fields
    /// </summary>
    [JsonProperty(PropertyName = "objectFieldFilters")]
    public IList<MDCObjectSearchFilterOnField> ObjectFieldFilters = new List<MDCObjectSearchFilterOnField>();
    /// <summary>
    /// Options to use for result sorting
    /// </summary>
    [JsonProperty(PropertyName = "objectSortOptions")]
    public IList<MDCObjectSortOption> ObjectSortOptions = new List<MDCObjectSortOption>();
    /// <summary>
    /// Workflow process type
    /// </summary>
    [JsonProperty(PropertyName = "node")]
    public MCode Node;
    /// <summary>
    /// Task type
    /// </summary>
    [JsonProperty(PropertyName = "type")]
    public MCode Type;
    /// <summary>
    /// Indicates whether or not to hide logically deleted objects from the occurrence of the task to search for. If not set, the default value is 'false'.
    /// </summary>
    [JsonProperty(PropertyName = "hideLogicallyDeletedObjects")]
    public Boolean? HideLogicallyDeletedObjects;

    /// <summary>
    /// Initialize the new instance of the object (constructor opened for usage)
    /// </summary>
    public MWFTaskSearchCriteria() : base()
    {
      // Runs the hook, so a new criteria object starts with HideLogicallyDeletedObjects set to
      // false, not null.
      InitializeSpecificFields();
    }
    /// <summary>
    /// Copy constructor
    /// </summary>
    public MWFTaskSearchCriteria(MWFTaskSearchCriteria toCopy) : base(toCopy)
    {
      // Every MCode criterion is rebuilt through its runtime type's copy constructor so the copy
      // keeps subclasses and shares no code instances; null criteria stay null.
      GraphName = toCopy.GraphName != null ? (MCode)Activator.CreateInstance(toCopy.GraphName.GetType(), toCopy.GraphName) : null;
      NodeTokenId = toCopy.NodeTokenId != null ? (MCode)Activator.CreateInstance(toCopy.NodeTokenId.GetType(), toCopy.NodeTokenId) : null;
      ExecutionId = toCopy.ExecutionId != null ? (MCode)Activator.CreateInstance(toCopy.ExecutionId.GetType(), toCopy.ExecutionId) : null;
      CanBeDoneBy = toCopy.CanBeDoneBy != null ? (MCode)Activator.CreateInstance(toCopy.CanBeDoneBy.GetType(), toCopy.CanBeDoneBy) : null;
      Operator = toCopy.Operator != null ? (MCode)Activator.CreateInstance(toCopy.Operator.GetType(), toCopy.Operator) : null;
      SupervisedBy = toCopy.SupervisedBy != null ? (MCode)Activator.CreateInstance(toCopy.SupervisedBy.GetType(), toCopy.SupervisedBy) : null;
      RunningExecutionStartedBy = toCopy.RunningExecutionStartedBy != null ? (MCode)Activator.CreateInstance(toCopy.RunningExecutionStartedBy.GetType(), toCopy.RunningExecutionStartedBy) : null;
      // Nullable dates are value types, so assignment copies them; null keeps meaning no bound.
      MinCreateDate = toCopy.MinCreateDate;
      MaxCreateDate = toCopy.MaxCreateDate;
      MinEndDate = toCopy.MinEndDate;
      MaxEndDate = toCopy.MaxEndDate;
      // The four lists are new containers, but their elements are the same instances as in the
      // source, so changing a filter or sort option in one also changes it in the other.
      ObjectIds = new List<MCode>(toCopy.ObjectIds);
      ObjectTypes = new List<MCode>(toCopy.ObjectTypes);
      ObjectFieldFilters = new List<MDCObjectSearchFilterOnField>(toCopy.ObjectFieldFilters);
      ObjectSortOptions = new List<MDCObjectSortOption>(toCopy.ObjectSortOptions);
      // Expected to be one of the letters in ALL_NONOTIFICATIONFORTYPE, or null; the copy does not
      // check it.
      NoNotificationForType = toCopy.NoNotificationForType;
      NoNotificationForUser = toCopy.NoNotificationForUser != null ? (MCode)Activator.CreateInstance(toCopy.NoNotificationForUser.GetType(), toCopy.NoNotificationForUser) : null;
      Node = toCopy.Node != null ? (MCode)Activator.CreateInstance(toCopy.Node.GetType(), toCopy.Node) : null;
      Type = toCopy.Type != null ? (MCode)Activator.CreateInstance(toCopy.Type.GetType(), toCopy.Type) : null;
      // Copied as is, so a source holding null keeps null here even though construction and
      // Initialize use false.
      HideLogicallyDeletedObjects = toCopy.HideLogicallyDeletedObjects;
    }

    /// <summary>
    /// Initialize the new instance of object (re-init by value)
    /// </summary>
    public override void Initialize()
    {
      // Base reset first, then this class sets its own default.
      base.Initialize();
      InitializeSpecificFields();
    }
    private void InitializeSpecificFields()
    {
      // Set explicitly so a reset criteria object hides nothing by default, matching the
      // documented default of false.
      HideLogicallyDeletedObjects = false;
    }
  }
}
