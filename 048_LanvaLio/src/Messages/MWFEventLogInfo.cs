/*
 * An event-log entry that ties an event type and an optional MWFEventLogDetail to its user, its
 * date, and its graph, node, execution and object codes. It does not derive from another class, so
 * its copy constructor copies every field itself, building new code and detail objects of their
 * runtime types.
 */
using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages {
    [Serializable]
    public class MWFEventLogInfo : IMessage {
	    [JsonProperty(PropertyName = "id", Required = Required.Default)]
        public MCode Id { get; set; }

	    [JsonProperty(PropertyName = "user")]
	    public MCode User { get; set; }

	    [JsonProperty(PropertyName = "onBehalfOf", Required = Required.Default)]
	    public string OnBehalfOf { get; set; }

	    [JsonProperty(PropertyName = "date")]
        public DateTime Date { get; set; }

        [JsonProperty(PropertyName = "graphId")]
        public MCode GraphId { get; set; }

        [JsonProperty(PropertyName = "nodeId")]
        public MCode NodeId { get; set; }

        [JsonProperty(PropertyName = "executionId")]
        public MCode ExecutionId { get; set; }

        [JsonProperty(PropertyName = "objectId")]
        public MCode ObjectId { get; set; }

        [JsonProperty(PropertyName = "eventType")]
        public string EventType { get; set; }

        /// <summary>
        /// Declared as the base detail type, but the object held may be any subtype, such as
        /// MWFEventLogDetailVote.
        /// </summary>
        [JsonProperty(PropertyName = "eventDetails", Required = Required.Default)]
        public MWFEventLogDetail EventDetails { get; set; }

	    public MWFEventLogInfo() {
		    InitializeSpecificFields();
	    }

	    public MWFEventLogInfo(MWFEventLogInfo toCopy) {
		    Id = toCopy.Id != null ? (MCode)Activator.CreateInstance(toCopy.Id.GetType(), toCopy.Id) : null;
		    User = toCopy.User != null ? (MCode)Activator.CreateInstance(toCopy.User.GetType(), toCopy.User) : null;
		    OnBehalfOf = toCopy.OnBehalfOf;
		    Date = toCopy.Date;
		    GraphId = toCopy.GraphId != null ? (MCode)Activator.CreateInstance(toCopy.GraphId.GetType(), toCopy.GraphId) : null;
		    NodeId = toCopy.NodeId != null ? (MCode)Activator.CreateInstance(toCopy.NodeId.GetType(), toCopy.NodeId) : null;
		    ExecutionId = toCopy.ExecutionId != null ? (MCode)Activator.CreateInstance(toCopy.ExecutionId.GetType(), toCopy.ExecutionId) : null;
		    ObjectId = toCopy.ObjectId != null ? (MCode)Activator.CreateInstance(toCopy.ObjectId.GetType(), toCopy.ObjectId) : null;
		    EventType = toCopy.EventType;
		    // Uses the detail's runtime type. For an MWFEventLogDetailVote, Activator finds
		    // MWFEventLogDetailVote(MWFEventLogDetailVote), which also copies Answer and
		    // Isanonymous, so the subtype's data survives the copy.
		    EventDetails = toCopy.EventDetails != null ? (MWFEventLogDetail)Activator.CreateInstance(toCopy.EventDetails.GetType(), toCopy.EventDetails) : null;
	    }

	    /// <summary>
	    /// Virtual, so a derived message can override it and call this first; here it only runs the
	    /// empty hook.
	    /// </summary>
	    public virtual void Initialize() {
		    InitializeSpecificFields();
	    }

	    private void InitializeSpecificFields() {
	    }    
    }
}
