using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Message WF SUMMARY NESTED CHARTS INFO
    /// </summary>
    [Serializable]
    public class MWFSummaryNestedChartsInfo : MBaseSummaryInfo
    {
        /// <summary>
        /// Constructeur for serialization actions
        /// </summary>
        public MWFSummaryNestedChartsInfo() : base()
        {
           InitializeSpecificFields();
        }

        /// <summary>
        /// Constructor to copy an existing object
        /// </summary>
        /// <param name="toCopy">Object to copy.</param>
        public MWFSummaryNestedChartsInfo(MWFSummaryNestedChartsInfo toCopy)
            : base(toCopy)
        {
            // NodeCode is cloned through its runtime type. The counters below are plain value
            // copies.
            NodeCode = toCopy.NodeCode != null ? (MCode)Activator.CreateInstance(toCopy.NodeCode.GetType(), toCopy.NodeCode) : null;
            NodeLabel = toCopy.NodeLabel;
            // These counters are int?, while MWFSummaryInfo uses long?, so values must fit in
            // Int32 when moving between the two.
            UnreservedTask = toCopy.UnreservedTask;
            ReservedTask = toCopy.ReservedTask;
        }

        /// <summary>
        /// Node code
        /// </summary>
        [JsonProperty(PropertyName = "nodeCode")]
        public MCode NodeCode { get; set; }

        /// <summary>
        /// Label of the node
        /// </summary>
        [JsonProperty(PropertyName = "nodeLabel")]
        public string NodeLabel { get; set; }

        /// <summary>
        /// Number of unreserved task
        /// </summary>
        [JsonProperty(PropertyName = "unreservedTask")]
        public int? UnreservedTask { get; set; }

        /// <summary>
        /// Number of reserved task
        /// </summary>
        [JsonProperty(PropertyName = "reservedTask")]
        public int? ReservedTask { get; set; }

        /// <summary>
        /// From serialization default values are not set, this method needs to be called manually to set the default values
        /// </summary>
        public override void Initialize()
        {
            // This runs the MBaseSummaryInfo defaults, then this class's own (currently none).
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
