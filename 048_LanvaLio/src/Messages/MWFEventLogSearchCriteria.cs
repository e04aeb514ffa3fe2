/*
 * A search filter for event-log entries. It extends MSearchCriteria with optional graph, node,
 * execution, object and operator codes, a date range and an event type. Every filter is optional
 * in JSON, and the copy constructor passes the base part to MSearchCriteria before duplicating
 * each code object.
 */
using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages {

    [Serializable]
    public class MWFEventLogSearchCriteria : MSearchCriteria {
        [JsonProperty(PropertyName = "graphId", Required = Required.Default)]
        public MCode GraphId { get; set; }

        [JsonProperty(PropertyName = "nodeId", Required = Required.Default)]
        public MCode NodeId { get; set; }

        [JsonProperty(PropertyName = "executionId", Required = Required.Default)]
        public MCode ExecutionId { get; set; }

        [JsonProperty(PropertyName = "objectId", Required = Required.Default)]
        public MCode ObjectId { get; set; }

        /// <summary>
        /// Nullable, so a missing bound stays null instead of defaulting to DateTime.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "minDate", Required = Required.Default)]
        public DateTime? MinDate { get; set; }

        [JsonProperty(PropertyName = "maxDate", Required = Required.Default)]
        public DateTime? MaxDate { get; set; }

        [JsonProperty(PropertyName = "operator", Required = Required.Default)]
        public MCode Operator { get; set; }

        [JsonProperty(PropertyName = "eventType", Required = Required.Default)]
        public string EventType { get; set; }

		public MWFEventLogSearchCriteria() {
			InitializeSpecificFields();
		}

		/// <summary>
		/// The base copy runs first, so the MSearchCriteria fields are set before the local
		/// filters.
		/// </summary>
		public MWFEventLogSearchCriteria(MWFEventLogSearchCriteria toCopy) : base(toCopy) {
			GraphId = toCopy.GraphId != null ? (MCode)Activator.CreateInstance(toCopy.GraphId.GetType(), toCopy.GraphId) : null;
			NodeId = toCopy.NodeId != null ? (MCode)Activator.CreateInstance(toCopy.NodeId.GetType(), toCopy.NodeId) : null;
			ExecutionId = toCopy.ExecutionId != null ? (MCode)Activator.CreateInstance(toCopy.ExecutionId.GetType(), toCopy.ExecutionId) : null;
			ObjectId = toCopy.ObjectId != null ? (MCode)Activator.CreateInstance(toCopy.ObjectId.GetType(), toCopy.ObjectId) : null;
			// DateTime? is a value type, so assignment copies the bounds outright, nulls included.
			MinDate = toCopy.MinDate;
			MaxDate = toCopy.MaxDate;
			Operator = toCopy.Operator != null ? (MCode)Activator.CreateInstance(toCopy.Operator.GetType(), toCopy.Operator) : null;
			EventType = toCopy.EventType;
		}

		/// <summary>
		/// Resets the base criteria first, then runs the local hook, which sets nothing, so the
		/// filters above keep their values.
		/// </summary>
		public override void Initialize() {
			base.Initialize();
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields() {
		}      
    }
}
