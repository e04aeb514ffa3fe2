using LanvaLio.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Message WF TASK SEARCH CRITERIA
    /// </summary>
    [Serializable]
    public class MWFTaskSearchCriteria : MSearchCriteria
    {
        /// <summary>
        /// Constructeur for serialization actions
        /// </summary>
        public MWFTaskSearchCriteria() : base()
        {
           InitializeSpecificFields();
        }

        /// <summary>
        /// Constructor to copy an existing object
        /// </summary>
        /// <param name="toCopy">Object to copy.</param>
        public MWFTaskSearchCriteria(MWFTaskSearchCriteria toCopy)
            : base(toCopy)
        {
            // Each filter code is cloned through its runtime type, and an unset filter stays null.
            GraphName = toCopy.GraphName != null ? (MCode)Activator.CreateInstance(toCopy.GraphName.GetType(), toCopy.GraphName) : null;
            NodeTokenId = toCopy.NodeTokenId != null ? (MCode)Activator.CreateInstance(toCopy.NodeTokenId.GetType(), toCopy.NodeTokenId) : null;
            ExecutionId = toCopy.ExecutionId != null ? (MCode)Activator.CreateInstance(toCopy.ExecutionId.GetType(), toCopy.ExecutionId) : null;
            CanBeDoneBy = toCopy.CanBeDoneBy != null ? (MCode)Activator.CreateInstance(toCopy.CanBeDoneBy.GetType(), toCopy.CanBeDoneBy) : null;
            Operator = toCopy.Operator != null ? (MCode)Activator.CreateInstance(toCopy.Operator.GetType(), toCopy.Operator) : null;
            SupervisedBy = toCopy.SupervisedBy != null ? (MCode)Activator.CreateInstance(toCopy.SupervisedBy.GetType(), toCopy.SupervisedBy) : null;
            RunningExecutionStartedBy = toCopy.RunningExecutionStartedBy != null ? (MCode)Activator.CreateInstance(toCopy.RunningExecutionStartedBy.GetType(), toCopy.RunningExecutionStartedBy) : null;
            // The date bounds are nullable, so null leaves that side of the range open.
            MinCreateDate = toCopy.MinCreateDate;
            MaxCreateDate = toCopy.MaxCreateDate;
            MinEndDate = toCopy.MinEndDate;
            MaxEndDate = toCopy.MaxEndDate;
            // The four lists are new instances holding the same elements, so filter and sort
            // objects are shared with the source.
            ObjectIds = new List<MCode>(toCopy.ObjectIds);
            ObjectTypes = new List<MCode>(toCopy.ObjectTypes);
            ObjectFieldFilters = new List<MDCObjectSearchFilterOnField>(toCopy.ObjectFieldFilters);
            ObjectSortOptions = new List<MDCObjectSortOption>(toCopy.ObjectSortOptions);
            // This is a nullable enum copied by value, and null means no notification filter.
            NoNotificationForType = toCopy.NoNotificationForType;
            NoNotificationForUser = toCopy.NoNotificationForUser != null ? (MCode)Activator.CreateInstance(toCopy.NoNotificationForUser.GetType(), toCopy.NoNotificationForUser) : null;
            Node = toCopy.Node != null ? (MCode)Activator.CreateInstance(toCopy.Node.GetType(), toCopy.Node) : null;
            Type = toCopy.Type != null ? (MCode)Activator.CreateInstance(toCopy.Type.GetType(), toCopy.Type) : null;
            // This class declares its own HideLogicallyDeletedObjects, separate from any copying
            // done by MSearchCriteria.
            HideLogicallyDeletedObjects = toCopy.HideLogicallyDeletedObjects;
        }

        /// <summary>
        /// SortingSortColumn : sorting values of field
        /// </summary>
        public static class SortingSortColumn
        {
            /// <summary>
            /// TaskId
            /// </summary>
            public const string TaskId = "ID";

            /// <summary>
            /// State
            /// </summary>
            public const string State = "STATE";

            /// <summary>
            /// Creation date
            /// </summary>
            public const string CreationDate = "CREATEDATE";

            /// <summary>
            /// Acceptation date
            /// </summary>
            public const string AccpetationDate = "ACCDATE";

            /// <summary>
            /// Completion date
            /// </summary>
            public const string CompletionDate = "COMPLDATE";

            /// <summary>
            /// Completion user
            /// </summary>
            public const string CompletionUser = "COMPLUSER";

            /// <summary>
            /// ExecutionId
            /// </summary>
            public const string ExecutionId = "EXECID";
        }

        /// <summary>
        /// Graph's name searched for
        /// </summary>
        [JsonProperty(PropertyName = "graphName")]
        public MCode GraphName { get; set; }

        /// <summary>
        /// Node's token Id searched for
        /// </summary>
        [JsonProperty(PropertyName = "nodeTokenId")]
        public MCode NodeTokenId { get; set; }

        /// <summary>
        /// Execution Id searched for
        /// </summary>
        [JsonProperty(PropertyName = "executionId")]
        public MCode ExecutionId { get; set; }

        /// <summary>
        /// CanBeDoneBy
        /// </summary>
        [JsonProperty(PropertyName = "canBeDoneBy")]
        public MCode CanBeDoneBy { get; set; }

        /// <summary>
        /// Operator
        /// </summary>
        [JsonProperty(PropertyName = "operator")]
        public MCode Operator { get; set; }

        /// <summary>
        /// Supervisor
        /// </summary>
        [JsonProperty(PropertyName = "supervisedBy")]
        public MCode SupervisedBy { get; set; }

        /// <summary>
        /// User that has started the running execution
        /// </summary>
        [JsonProperty(PropertyName = "runningExecutionStartedBy")]
        public MCode RunningExecutionStartedBy { get; set; }

        /// <summary>
        /// Minimum CreateDate
        /// </summary>
        [JsonProperty(PropertyName = "minCreateDate")]
        public DateTime? MinCreateDate { get; set; }

        /// <summary>
        /// Maximum CreateDate
        /// </summary>
        [JsonProperty(PropertyName = "maxCreateDate")]
        public DateTime? MaxCreateDate { get; set; }

        /// <summary>
        /// Minimum end date
        /// </summary>
        [JsonProperty(PropertyName = "minEndDate")]
        public DateTime? MinEndDate { get; set; }

        /// <summary>
        /// Maximum end date
        /// </summary>
        [JsonProperty(PropertyName = "maxEndDate")]
        public DateTime? MaxEndDate { get; set; }

        /// <summary>
        /// Objects that are associated with the task
        /// </summary>
        [JsonProperty(PropertyName = "objectIds")]
        public IList<MCode> ObjectIds { get; set; } = new List<MCode>();

        /// <summary>
        /// Type of objects that are associated with the task
        /// </summary>
        [JsonProperty(PropertyName = "objectTypes")]
        public IList<MCode> ObjectTypes { get; set; } = new List<MCode>();

        /// <summary>
        /// Search filters for the object's field values
        /// </summary>
        [JsonProperty(PropertyName = "objectFieldFilters")]
        public IList<MDCObjectSearchFilterOnField> ObjectFieldFilters { get; set; } = new List<MDCObjectSearchFilterOnField>();

        /// <summary>
        /// Sorting options for the object's field values
        /// </summary>
        [JsonProperty(PropertyName = "objectSortOptions")]
        public IList<MDCObjectSortOption> ObjectSortOptions { get; set; } = new List<MDCObjectSortOption>();

        /// <summary>
        /// Filter task with no notification, work with objects sended with mail, executions finish or task in error
        /// </summary>
        [JsonProperty(PropertyName = "noNotificationForType")]
        public EWorkflowTaskNotificationType? NoNotificationForType { get; set; }

        /// <summary>
        /// Filter task with no notification for a specific user
        /// </summary>
        [JsonProperty(PropertyName = "noNotificationForUser")]
        public MCode NoNotificationForUser { get; set; }

        /// <summary>
        /// Filter task with a specifi node id
        /// </summary>
        [JsonProperty(PropertyName = "node")]
        public MCode Node { get; set; }

        /// <summary>
        /// Filter task with type
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public MCode Type { get; set; }

        /// <summary>
        /// Hide logically deleted objects present in the workflow, this parameter is used to hide the tasks associated with clearly cleared objects of the workflow
        /// </summary>
        [JsonProperty(PropertyName = "hideLogicallyDeletedObjects")]
        public bool? HideLogicallyDeletedObjects { get; set; }

        /// <summary>
        /// From serialization default values are not set, this method needs to be called manually to set the default values
        /// </summary>
        public override void Initialize()
        {
            // The MSearchCriteria defaults run first, and then this class sets its own.
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            // Tasks on logically deleted objects are included unless the caller turns this on.
            HideLogicallyDeletedObjects = false;
        }
    }
}
