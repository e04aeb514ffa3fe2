using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using LanvaLio.Serialization.JsonAttributes;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Message WF TASK
    /// </summary>
    [Serializable]
    [JsonConverter(typeof(JsonSubtypes), "sdstype")]
    public abstract class MWFTask : IMessage
    {
        /// <summary>
        /// Constructeur for serialization actions
        /// </summary>
        public MWFTask() : base()
        {
           InitializeSpecificFields();
        }

        /// <summary>
        /// Constructor to copy an existing object
        /// </summary>
        /// <param name="toCopy">Object to copy.</param>
        public MWFTask(MWFTask toCopy)
        {
            // Every MCode-typed member is cloned through its runtime type, so subclasses survive
            // the copy. A null member stays null.
            Id = toCopy.Id != null ? (MCode)Activator.CreateInstance(toCopy.Id.GetType(), toCopy.Id) : null;
            GraphId = toCopy.GraphId != null ? (MCode)Activator.CreateInstance(toCopy.GraphId.GetType(), toCopy.GraphId) : null;
            ExecutionId = toCopy.ExecutionId != null ? (MCode)Activator.CreateInstance(toCopy.ExecutionId.GetType(), toCopy.ExecutionId) : null;
            NodeId = toCopy.NodeId != null ? (MCode)Activator.CreateInstance(toCopy.NodeId.GetType(), toCopy.NodeId) : null;
            NodeTokenId = toCopy.NodeTokenId != null ? (MCode)Activator.CreateInstance(toCopy.NodeTokenId.GetType(), toCopy.NodeTokenId) : null;
            ObjectId = toCopy.ObjectId != null ? (MCode)Activator.CreateInstance(toCopy.ObjectId.GetType(), toCopy.ObjectId) : null;
            ObjectInfo = toCopy.ObjectInfo != null ? (MDCObjectInfo)Activator.CreateInstance(toCopy.ObjectInfo.GetType(), toCopy.ObjectInfo) : null;
            // The four lists are new instances holding the same MCode objects, so the copy can add
            // or remove entries without touching the source. The entries themselves are still
            // shared.
            UserIds = new List<MCode>(toCopy.UserIds);
            GroupIds = new List<MCode>(toCopy.GroupIds);
            Supervisors = new List<MCode>(toCopy.Supervisors);
            SupervisorsGroups = new List<MCode>(toCopy.SupervisorsGroups);
            // CreationDate is non-nullable and is always copied. The acceptation and completion
            // dates stay null when they were never set.
            CreationDate = toCopy.CreationDate;
            AcceptationDate = toCopy.AcceptationDate;
            CompletionDate = toCopy.CompletionDate;
            CompletionUser = toCopy.CompletionUser != null ? (MCode)Activator.CreateInstance(toCopy.CompletionUser.GetType(), toCopy.CompletionUser) : null;
            // State is cloned through its runtime type, like the codes above.
            State = toCopy.State != null ? (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : null;
            Type = toCopy.Type;
        }

        /// <summary>
        /// SDS Type
        /// </summary>
        [JsonProperty(PropertyName = "sdstype")]
        public string SdsType
        {
            // The discriminator is the runtime class name, which JsonSubtypes uses to pick the
            // concrete task type when reading JSON. Renaming a subclass changes its wire value.
            get { return GetType().Name; }
        }

        /// <summary>
        /// Task id
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public MCode Id { get; set; }

        /// <summary>
        /// Taskgraph id
        /// </summary>
        [JsonProperty(PropertyName = "graphId")]
        public MCode GraphId { get; set; }

        /// <summary>
        /// Execution id
        /// </summary>
        [JsonProperty(PropertyName = "executionId")]
        public MCode ExecutionId { get; set; }

        /// <summary>
        /// Node id
        /// </summary>
        [JsonProperty(PropertyName = "nodeId")]
        public MCode NodeId { get; set; }

        /// <summary>
        /// Node token id
        /// </summary>
        [JsonProperty(PropertyName = "nodeTokenId")]
        public MCode NodeTokenId { get; set; }

        /// <summary>
        /// Object id
        /// </summary>
        [JsonProperty(PropertyName = "objectId")]
        public MCode ObjectId { get; set; }

        /// <summary>
        /// Object informations
        /// </summary>
        [JsonProperty(PropertyName = "objectInfo")]
        public MDCObjectInfo ObjectInfo { get; set; }

        /// <summary>
        /// User ids affected to the task, related to type
        /// </summary>
        [JsonProperty(PropertyName = "userIds")]
        public IList<MCode> UserIds { get; set; } = new List<MCode>();

        /// <summary>
        /// groups ids affected to the task, related to type
        /// </summary>
        [JsonProperty(PropertyName = "groupIds")]
        public IList<MCode> GroupIds { get; set; } = new List<MCode>();

        /// <summary>
        /// Users that can supervise the task
        /// </summary>
        [JsonProperty(PropertyName = "supervisors")]
        public IList<MCode> Supervisors { get; set; } = new List<MCode>();

        /// <summary>
        /// Groups that can supervise the task
        /// </summary>
        [JsonProperty(PropertyName = "supervisorsGroups")]
        public IList<MCode> SupervisorsGroups { get; set; } = new List<MCode>();

        /// <summary>
        /// Creation date
        /// </summary>
        [JsonProperty(PropertyName = "creationDate")]
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// Acceptation date
        /// </summary>
        [JsonProperty(PropertyName = "acceptationDate")]
        public DateTime? AcceptationDate { get; set; }

        /// <summary>
        /// Completion date
        /// </summary>
        [JsonProperty(PropertyName = "completionDate")]
        public DateTime? CompletionDate { get; set; }

        /// <summary>
        /// Completion user
        /// </summary>
        [JsonProperty(PropertyName = "completionUser")]
        public MCode CompletionUser { get; set; }

        /// <summary>
        /// State
        /// </summary>
        [JsonProperty(PropertyName = "state")]
        public MState State { get; set; }

        /// <summary>
        /// Type
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        /// <summary>
        /// From serialization default values are not set, this method needs to be called manually to set the default values
        /// </summary>
        public virtual void Initialize()
        {
            // Derived tasks call this first through base.Initialize().
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
