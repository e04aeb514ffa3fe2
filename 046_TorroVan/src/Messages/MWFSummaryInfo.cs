/*
 * Adds three nullable task counts to the summary type from MWFSummaryBaseData: unreserved,
 * reserved and in error. The explicit null initializers match the default, so a count that is not
 * sent or set stays null rather than 0. The copy constructor copies all three by value after the
 * base copy.
 */
using Newtonsoft.Json;
using System;

/// summary info type
namespace TorroVan.Messages
{
    [Serializable]
    public class MWFSummaryInfo : MWFSummaryBaseData
    {
        [JsonProperty(PropertyName = "unreservedTask")]
        public long? UnreservedTask = null;

        [JsonProperty(PropertyName = "reservedTask")]
        public long? ReservedTask = null;

        [JsonProperty(PropertyName = "taskInError")]
        public long? TaskInError = null;

        public MWFSummaryInfo()
        {
            InitializeSpecificFields();
        }

        public MWFSummaryInfo(MWFSummaryInfo toCopy) : base(toCopy)
        {
            UnreservedTask = toCopy.UnreservedTask;
            ReservedTask = toCopy.ReservedTask;
            TaskInError = toCopy.TaskInError;
        }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
