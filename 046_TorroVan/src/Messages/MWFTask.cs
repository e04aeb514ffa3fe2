/*
 * Abstract base for workflow tasks. It holds codes for the task, graph, execution, node, node
 * token and object, plus object info, assigned user and group codes, supervisor codes, creation,
 * acceptance and completion dates, the completing user, a state and a type string. Serialization
 * goes through the JsonSubtypes converter keyed on "sdstype", and SdsType writes the runtime class
 * name under that key. Subclasses reach the constructors through base calls. The copy constructor
 * clones each nested object by its runtime type and gives each list a new list holding the same
 * elements.
 */
using TorroVan.JsonAttributes;
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace TorroVan.Messages
{
    [Serializable]
    [JsonConverter(typeof(JsonSubtypes), "sdstype")]
    public abstract class MWFTask : IMessage
    {
        /// <summary>
        /// SdsType is computed on every read and has no setter, so it always reflects the concrete
        /// class. An instance of a subclass named X writes "sdstype": "X".
        /// </summary>
        [JsonProperty(PropertyName = "sdstype")]
        public string SdsType
        {
            get
            {
                return GetType().Name;
            }
        }

        [JsonProperty(PropertyName = "id")]
        public MCode Id;

        [JsonProperty(PropertyName = "graphId")]
        public MCode GraphId;

        [JsonProperty(PropertyName = "executionId")]
        public MCode ExecutionId;

        [JsonProperty(PropertyName = "nodeId")]
        public MCode NodeId;

        [JsonProperty(PropertyName = "nodeTokenId")]
        public MCode NodeTokenId;

        [JsonProperty(PropertyName = "objectId")]
        public MCode ObjectId;

        [JsonProperty(PropertyName = "objectInfo")]
        public MDCObjectInfo ObjectInfo;

        [JsonProperty(PropertyName = "userIds")]
        public IList<MCode> UserIds = new List<MCode>();

        [JsonProperty(PropertyName = "groupIds")]
        public IList<MCode> GroupIds = new List<MCode>();

        [JsonProperty(PropertyName = "supervisors")]
        public IList<MCode> Supervisors = new List<MCode>();

        [JsonProperty(PropertyName = "supervisorsGroups")]
        public IList<MCode> SupervisorsGroups = new List<MCode>();

        /// <summary>
        /// CreationDate is a non-nullable DateTime, so when unset it holds DateTime.MinValue and is
        /// serialized as that value rather than being left out or written as null.
        /// </summary>
        [JsonProperty(PropertyName = "creationDate")]
        public DateTime CreationDate;

        [JsonProperty(PropertyName = "acceptationDate")]
        public DateTime? AcceptationDate;

        [JsonProperty(PropertyName = "completionDate")]
        public DateTime? CompletionDate;

        [JsonProperty(PropertyName = "completionUser")]
        public MCode CompletionUser;

        [JsonProperty(PropertyName = "state")]
        public MState State;

        [JsonProperty(PropertyName = "type")]
        public string Type;

        public MWFTask()
        {
            InitializeSpecificFields();
        }

        public MWFTask(MWFTask toCopy)
        {
            // Each clone needs the runtime type to have a public constructor taking the source
            // object; otherwise Activator throws MissingMethodException.
            Id = (null != toCopy.Id) ? (MCode)Activator.CreateInstance(toCopy.Id.GetType(), toCopy.Id) : default(MCode);
            GraphId = (null != toCopy.GraphId) ? (MCode)Activator.CreateInstance(toCopy.GraphId.GetType(), toCopy.GraphId) : default(MCode);
            ExecutionId = (null != toCopy.ExecutionId) ? (MCode)Activator.CreateInstance(toCopy.ExecutionId.GetType(), toCopy.ExecutionId) : default(MCode);
            NodeId = (null != toCopy.NodeId) ? (MCode)Activator.CreateInstance(toCopy.NodeId.GetType(), toCopy.NodeId) : default(MCode);
            NodeTokenId = (null != toCopy.NodeTokenId) ? (MCode)Activator.CreateInstance(toCopy.NodeTokenId.GetType(), toCopy.NodeTokenId) : default(MCode);
            ObjectId = (null != toCopy.ObjectId) ? (MCode)Activator.CreateInstance(toCopy.ObjectId.GetType(), toCopy.ObjectId) : default(MCode);
            ObjectInfo = (null != toCopy.ObjectInfo) ? (MDCObjectInfo)Activator.CreateInstance(toCopy.ObjectInfo.GetType(), toCopy.ObjectInfo) : default(MDCObjectInfo);
            // The lists are new but their MCode elements are shared. Adding or removing ids on the
            // copy leaves the source alone, while editing an MCode in place affects both.
            UserIds = new List<MCode>(toCopy.UserIds);
            GroupIds = new List<MCode>(toCopy.GroupIds);
            Supervisors = new List<MCode>(toCopy.Supervisors);
            SupervisorsGroups = new List<MCode>(toCopy.SupervisorsGroups);
            CreationDate = toCopy.CreationDate;
            AcceptationDate = toCopy.AcceptationDate;
            CompletionDate = toCopy.CompletionDate;
            CompletionUser = (null != toCopy.CompletionUser) ? (MCode)Activator.CreateInstance(toCopy.CompletionUser.GetType(), toCopy.CompletionUser) : default(MCode);
            State = (null != toCopy.State) ? (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : default(MState);
            Type = toCopy.Type;
        }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
