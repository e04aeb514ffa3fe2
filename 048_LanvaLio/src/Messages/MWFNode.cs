using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Base of every node type. JSON reads "sdstype" to pick the concrete subclass when
    /// deserializing, so each subclass name becomes part of the wire format.
    /// </summary>
    [Serializable]
    [JsonConverter(typeof(LanvaLio.Serialization.JsonAttributes.JsonSubtypes), "sdstype")]
    public abstract class MWFNode : IMessage
    {
        public MWFNode() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor; object fields are rebuilt by runtime type, but the lists are new lists
        /// holding the same items as the source.
        /// </summary>
        public MWFNode(MWFNode toCopy) : base()
        {
            Id = toCopy.Id;
            Code = toCopy.Code == null ? null : (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code);
            TimeoutType = toCopy.TimeoutType;
            Timeout = toCopy.Timeout == null ? null : (MDuration)Activator.CreateInstance(toCopy.Timeout.GetType(), toCopy.Timeout);
            TimeoutField = toCopy.TimeoutField == null ? null : (MCode)Activator.CreateInstance(toCopy.TimeoutField.GetType(), toCopy.TimeoutField);
            IsRepeatable = toCopy.IsRepeatable;
            MaxRepetitions = toCopy.MaxRepetitions;
            Graph = toCopy.Graph == null ? null : (MCode)Activator.CreateInstance(toCopy.Graph.GetType(), toCopy.Graph);
            // Throws ArgumentNullException if the source list was set to null; the label items
            // themselves are shared.
            Labels = new List<MLocalizedLabel>(toCopy.Labels);
            Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
            Type = toCopy.Type;
            IsStart = toCopy.IsStart;
            JoinType = toCopy.JoinType;
            Guard = toCopy.Guard;
            LayoutInfo = toCopy.LayoutInfo == null ? null : (MWFLayoutInfo)Activator.CreateInstance(toCopy.LayoutInfo.GetType(), toCopy.LayoutInfo);
            ExitScript = toCopy.ExitScript;
            // The MAction items are shared, not cloned, so changing an action also changes it in
            // the source node.
            EnterActions = new List<MAction>(toCopy.EnterActions);
            ExitActions = new List<MAction>(toCopy.ExitActions);
            RoutingType = toCopy.RoutingType;
            RoutingRules = toCopy.RoutingRules == null ? null : (MWFRouting)Activator.CreateInstance(toCopy.RoutingRules.GetType(), toCopy.RoutingRules);
        }

        /// <summary>
        /// Written from the runtime class name, so renaming a node class changes the JSON the
        /// server receives and breaks reading older JSON.
        /// </summary>
        [JsonProperty(PropertyName = "sdstype")]
        public string SdsType { get { return this.GetType().Name; } }

        /// <summary>
        /// Id is created by the server
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public long? Id { get; set; }
        /// <summary>
        /// The code of the node
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }
        /// <summary>
        /// The workflow timeout type
        /// </summary>
        [JsonProperty(PropertyName = "timeoutType")]
        public LanvaLio.Enums.EWorkflowNodeTimeoutType TimeoutType { get; set; }
        /// <summary>
        /// The timeout value to use when the workflow timeout type is set to TIMEOUT
        /// </summary>
        [JsonProperty(PropertyName = "timeout")]
        public MDuration Timeout { get; set; }
        /// <summary>
        /// The date field value that set the timeout value. It must be used with the DATE timeout type
        /// </summary>
        [JsonProperty(PropertyName = "timeoutField")]
        public MCode TimeoutField { get; set; }
        /// <summary>
        /// True means that the node can be played several times. The node will have to be done several times for each repetitions.
        /// </summary>
        [JsonProperty(PropertyName = "isRepeatable")]
        public bool IsRepeatable { get; set; }
        /// <summary>
        /// Max repetitions of the node. Only used when 'isRepeatable' is true.
        /// </summary>
        [JsonProperty(PropertyName = "maxRepetitions")]
        public int? MaxRepetitions { get; set; }
        /// <summary>
        /// Graph build only for this node (sub-graph)
        /// </summary>
        [JsonProperty(PropertyName = "graph")]
        public MCode Graph { get; set; }
        /// <summary>
        /// The localized labels of the node
        /// </summary>
        [JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedLabel> Labels { get; set; } = new List<MLocalizedLabel>();
        /// <summary>
        /// The localized descriptions of the node
        /// </summary>
        [JsonProperty(PropertyName = "descriptions")]
        public IList<MLocalizedDescription> Descriptions { get; set; } = new List<MLocalizedDescription>();
        /// <summary>
        /// A string containing the type of the node
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }
        /// <summary>
        /// True if it is the start node. Is updated when the graph is updated
        /// </summary>
        [JsonProperty(PropertyName = "isStart")]
        public bool IsStart { get; set; }
        /// <summary>
        /// A string representing the join type ( NONE , XOR , AND , OR )
        /// </summary>
        [JsonProperty(PropertyName = "joinType")]
        public string JoinType { get; set; }
        /// <summary>
        /// A guard expression. It may contain any information
        /// </summary>
        [JsonProperty(PropertyName = "guard")]
        public string Guard { get; set; }
        /// <summary>
        /// The layout information
        /// </summary>
        [JsonProperty(PropertyName = "layoutInfo")]
        public MWFLayoutInfo LayoutInfo { get; set; }
        /// <summary>
        /// The script that is call when the node is left
        /// </summary>
        [JsonProperty(PropertyName = "exitScript")]
        public string ExitScript { get; set; }
        /// <summary>
        /// The actions performed when the node is entered
        /// </summary>
        [JsonProperty(PropertyName = "enterActions")]
        public IList<MAction> EnterActions { get; set; } = new List<MAction>();
        /// <summary>
        /// The actions performed when the node is left
        /// </summary>
        [JsonProperty(PropertyName = "exitActions")]
        public IList<MAction> ExitActions { get; set; } = new List<MAction>();
        /// <summary>
        /// The node routing type. This allows to perform the node completion type
        /// </summary>
        [JsonProperty(PropertyName = "routingType")]
        public LanvaLio.Enums.EWorkflowRoutingType? RoutingType { get; set; }
        /// <summary>
        /// The routing rules used for the Routing
        /// </summary>
        [JsonProperty(PropertyName = "routingRules")]
        public MWFRouting RoutingRules { get; set; }

        /// <summary>
        /// Virtual so that each subclass can run these base defaults first and then add its own.
        /// </summary>
        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            // With no timeout, Timeout and TimeoutField are left unset; TimeoutType picks which of
            // the two the server reads.
            TimeoutType = LanvaLio.Enums.EWorkflowNodeTimeoutType.None;
            IsRepeatable = false;
            IsStart = false;
            // Default routing, so RoutingRules can stay null.
            RoutingType = LanvaLio.Enums.EWorkflowRoutingType.Default;
        }
    }
}
