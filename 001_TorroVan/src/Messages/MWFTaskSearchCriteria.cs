using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{

    [Serializable]
    public partial class MWFTaskSearchCriteria : MSearchCriteria
    {

        [JsonProperty(PropertyName = "graphName")]
        public MCode GraphName;
        [JsonProperty(PropertyName = "nodeTokenId")]
        public MCode NodeTokenId;
        [JsonProperty(PropertyName = "executionId")]
        public MCode ExecutionId;
        [JsonProperty(PropertyName = "canBeDoneBy")]
        public MCode CanBeDoneBy;
        [JsonProperty(PropertyName = "operator")]
        public MCode Operator;
        [JsonProperty(PropertyName = "supervisedBy")]
        public MCode SupervisedBy;
        [JsonProperty(PropertyName = "runningExecutionStartedBy")]
        public MCode RunningExecutionStartedBy;
        [JsonProperty(PropertyName = "minCreateDate")]
        public DateTime? MinCreateDate;
        [JsonProperty(PropertyName = "maxCreateDate")]
        public DateTime? MaxCreateDate;
        [JsonProperty(PropertyName = "minEndDate")]
        public DateTime? MinEndDate;
        [JsonProperty(PropertyName = "maxEndDate")]
        public DateTime? MaxEndDate;
        [JsonProperty(PropertyName = "noNotificationForType")]
        public string NoNotificationForType;

        /// <summary>
        /// Allowed values of NoNotificationForType; ALL_NONOTIFICATIONFORTYPE lists every accepted
        /// code, so a new code has to be added there as well.
        /// </summary>
        public static readonly string NONOTIFICATIONFORTYPE_CREATED = "C";
        public static readonly string NONOTIFICATIONFORTYPE_ACCEPTED = "A";
        public static readonly string NONOTIFICATIONFORTYPE_CANCELED = "X";
        public static readonly string NONOTIFICATIONFORTYPE_COMPLETED = "F";
        public static readonly string[] ALL_NONOTIFICATIONFORTYPE = new[] { NONOTIFICATIONFORTYPE_CREATED,NONOTIFICATIONFORTYPE_ACCEPTED,NONOTIFICATIONFORTYPE_CANCELED,NONOTIFICATIONFORTYPE_COMPLETED };

        [JsonProperty(PropertyName = "noNotificationForUser")]
        public MCode NoNotificationForUser;
        [JsonProperty(PropertyName = "node")]
        public MCode Node;
        [JsonProperty(PropertyName = "type")]
        public MCode Type;
        [JsonProperty(PropertyName = "hideLogicallyDeletedObjects")]
        public bool? HideLogicallyDeletedObjects;
        [JsonProperty(PropertyName = "objectIds")]
        public IList<MCode> ObjectIds = new List<MCode>();
        [JsonProperty(PropertyName = "objectTypes")]
        public IList<MCode> ObjectTypes = new List<MCode>();
        [JsonProperty(PropertyName = "objectFieldFilters")]
        public IList<MDCObjectSearchFilterOnField> ObjectFieldFilters = new List<MDCObjectSearchFilterOnField>();
        [JsonProperty(PropertyName = "objectSortOptions")]
        public IList<MDCObjectSortOption> ObjectSortOptions = new List<MDCObjectSortOption>();



        /// <summary>
        /// Sort column codes for task searches; ALL_SORTING_SORTCOLUMN must list every constant
        /// defined here.
        /// </summary>
        public static readonly string SORTING_SORTCOLUMN_TASK_ID = "ID";
        public static readonly string SORTING_SORTCOLUMN_STATE = "STATE";
        public static readonly string SORTING_SORTCOLUMN_CREATION_DATE = "CREATEDATE";
        public static readonly string SORTING_SORTCOLUMN_ACCPETATION_DATE = "ACCDATE";
        public static readonly string SORTING_SORTCOLUMN_COMPLETION_DATE = "COMPLDATE";
        public static readonly string SORTING_SORTCOLUMN_COMPLETION_USER = "COMPLUSER";
        public static readonly string SORTING_SORTCOLUMN_EXECUTION_ID = "EXECID";
        public static readonly string[] ALL_SORTING_SORTCOLUMN = new[] { SORTING_SORTCOLUMN_TASK_ID,SORTING_SORTCOLUMN_STATE,SORTING_SORTCOLUMN_CREATION_DATE,SORTING_SORTCOLUMN_ACCPETATION_DATE,SORTING_SORTCOLUMN_COMPLETION_DATE,SORTING_SORTCOLUMN_COMPLETION_USER,SORTING_SORTCOLUMN_EXECUTION_ID };



        /// <summary>
        /// The default constructor of MWFTaskSearchCriteria
        /// </summary>
        public MWFTaskSearchCriteria() {
            // The default constructor applies only this class's defaults; the base constructor has
            // already run its own.
            InitializeSpecificFields();
        }

        /// <summary>
        /// The copy constructor of MWFTaskSearchCriteria
        /// </summary>
        /// <param name="toCopy">The copied MWFTaskSearchCriteria</param>
        public MWFTaskSearchCriteria(MWFTaskSearchCriteria toCopy) : base(toCopy) {
            // Each single-code field is copied by building a new instance of its runtime type from
            // the source value, so a subclass of MCode keeps its own type in the copy; a null
            // source stays null.
            GraphName = toCopy.GraphName != null ? (MCode)Activator.CreateInstance(toCopy.GraphName.GetType(), toCopy.GraphName) : null;
            NodeTokenId = toCopy.NodeTokenId != null ? (MCode)Activator.CreateInstance(toCopy.NodeTokenId.GetType(), toCopy.NodeTokenId) : null;
            ExecutionId = toCopy.ExecutionId != null ? (MCode)Activator.CreateInstance(toCopy.ExecutionId.GetType(), toCopy.ExecutionId) : null;
            CanBeDoneBy = toCopy.CanBeDoneBy != null ? (MCode)Activator.CreateInstance(toCopy.CanBeDoneBy.GetType(), toCopy.CanBeDoneBy) : null;
            Operator = toCopy.Operator != null ? (MCode)Activator.CreateInstance(toCopy.Operator.GetType(), toCopy.Operator) : null;
            SupervisedBy = toCopy.SupervisedBy != null ? (MCode)Activator.CreateInstance(toCopy.SupervisedBy.GetType(), toCopy.SupervisedBy) : null;
            RunningExecutionStartedBy = toCopy.RunningExecutionStartedBy != null ? (MCode)Activator.CreateInstance(toCopy.RunningExecutionStartedBy.GetType(), toCopy.RunningExecutionStartedBy) : null;
            // Nullable dates are value types, so plain assignment copies them; null means that
            // bound is not applied.
            MinCreateDate = toCopy.MinCreateDate;
            MaxCreateDate = toCopy.MaxCreateDate;
            MinEndDate = toCopy.MinEndDate;
            MaxEndDate = toCopy.MaxEndDate;
            // Copy list of ObjectIds.
            ObjectIds = new List<MCode>(toCopy.ObjectIds);

            // Copy list of ObjectTypes.
            ObjectTypes = new List<MCode>(toCopy.ObjectTypes);

            // Copy list of ObjectFieldFilters.
            ObjectFieldFilters = new List<MDCObjectSearchFilterOnField>(toCopy.ObjectFieldFilters);

            // Copy list of ObjectSortOptions.
            ObjectSortOptions = new List<MDCObjectSortOption>(toCopy.ObjectSortOptions);
            // The notification type is one of the NONOTIFICATIONFORTYPE_ strings; copying the
            // string reference is enough because strings are immutable.
            NoNotificationForType = toCopy.NoNotificationForType;
            NoNotificationForUser = toCopy.NoNotificationForUser != null ? (MCode)Activator.CreateInstance(toCopy.NoNotificationForUser.GetType(), toCopy.NoNotificationForUser) : null;
            Node = toCopy.Node != null ? (MCode)Activator.CreateInstance(toCopy.Node.GetType(), toCopy.Node) : null;
            Type = toCopy.Type != null ? (MCode)Activator.CreateInstance(toCopy.Type.GetType(), toCopy.Type) : null;
            HideLogicallyDeletedObjects = toCopy.HideLogicallyDeletedObjects;
        }

        /// <summary>
        /// Initializes this object with its default values.
        /// </summary>
        public override void Initialize() {
            // The base defaults are reset first and this class's defaults second, so a field set
            // by both ends with this class's value.
            base.Initialize();
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initializes the attributes that are specific to this class and not inherited.
        /// </summary>
        private void InitializeSpecificFields() {

            // Defaults to false rather than null, so a fresh criteria object sends an explicit
            // false unless the caller changes it.
            HideLogicallyDeletedObjects = false;
        }

    }

}
