/*
 * Holds, for one node, its code, its label and nullable counts of unreserved and reserved tasks.
 * It extends MBaseSummaryInfo directly, so unlike MWFSummaryInfo it has no Type field. The counts
 * are int? here, where MWFSummaryInfo uses long?. The copy clones NodeCode by runtime type and
 * copies the rest by value.
 */
using Newtonsoft.Json;
using System;

/// summary info type
namespace TorroVan.Messages
{
    [Serializable]
    public class MWFSummaryNestedChartsInfo : MBaseSummaryInfo
    {
        [JsonProperty(PropertyName = "nodeCode")]
        public MCode NodeCode;

        [JsonProperty(PropertyName = "nodeLabel")]
        public string NodeLabel;

        [JsonProperty(PropertyName = "unreservedTask")]
        public int? UnreservedTask;

        [JsonProperty(PropertyName = "reservedTask")]
        public int? ReservedTask;

        public MWFSummaryNestedChartsInfo()
        {
            InitializeSpecificFields();
        }

        public MWFSummaryNestedChartsInfo(MWFSummaryNestedChartsInfo toCopy) : base(toCopy)
        {
            NodeCode = (null != toCopy.NodeCode) ? (MCode)Activator.CreateInstance(toCopy.NodeCode.GetType(), toCopy.NodeCode) : default(MCode);
            NodeLabel = toCopy.NodeLabel;
            UnreservedTask = toCopy.UnreservedTask;
            ReservedTask = toCopy.ReservedTask;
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
