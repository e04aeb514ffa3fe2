using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Message WF SUMMARY INFO
    /// </summary>
    [Serializable]
    public class MWFSummaryInfo : MWFSummaryBaseData
    {
        /// <summary>
        /// Constructeur for serialization actions
        /// </summary>
        public MWFSummaryInfo() : base()
        {
           InitializeSpecificFields();
        }

        /// <summary>
        /// Constructor to copy an existing object
        /// </summary>
        /// <param name="toCopy">Object to copy.</param>
        public MWFSummaryInfo(MWFSummaryInfo toCopy)
            : base(toCopy)
        {
            // The counters are nullable long values, so null ("not reported") stays distinct from
            // zero in the copy.
            UnreservedTask = toCopy.UnreservedTask;
            ReservedTask = toCopy.ReservedTask;
            TaskInError = toCopy.TaskInError;
        }

        /// <summary>
        /// Number of unreserved task
        /// </summary>
        [JsonProperty(PropertyName = "unreservedTask")]
        public long? UnreservedTask { get; set; }

        /// <summary>
        /// Number of reserved task
        /// </summary>
        [JsonProperty(PropertyName = "reservedTask")]
        public long? ReservedTask { get; set; }

        /// <summary>
        /// Number of task in error
        /// </summary>
        [JsonProperty(PropertyName = "taskInError")]
        public long? TaskInError { get; set; }

        /// <summary>
        /// From serialization default values are not set, this method needs to be called manually to set the default values
        /// </summary>
        public override void Initialize()
        {
            // This chains up through MWFSummaryBaseData to MBaseSummaryInfo.
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
