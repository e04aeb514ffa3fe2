/*
 * Extends MSearchCriteria with node-token filters: an execution code, a node code and an execution
 * type string, under the JSON keys executionId, nodeId and executionType. The copy constructor
 * lets the base copy its part, clones the two codes through their runtime types and copies the
 * string.
 */
using LanvaLio.Enums;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MWFNodeTokenSearchCriteria : MSearchCriteria
    {
        [JsonProperty("executionId")]
        public MCode ExecutionId { get; set; }

        [JsonProperty("nodeId")]
        public MCode NodeId { get; set; }

        [JsonProperty("executionType")]
        public string ExecutionType { get; set; }

        public MWFNodeTokenSearchCriteria() {
            InitializeSpecificFields();
        }


        public MWFNodeTokenSearchCriteria(MWFNodeTokenSearchCriteria toCopy)
            : base(toCopy)
        {
            // A null filter stays null in the copy, so an unset filter remains unset.
            this.ExecutionId = toCopy.ExecutionId != null ? (MCode)Activator.CreateInstance(toCopy.ExecutionId.GetType(), new object[] { toCopy.ExecutionId }) : null;
            this.NodeId = toCopy.NodeId != null ? (MCode)Activator.CreateInstance(toCopy.NodeId.GetType(), new object[] { toCopy.NodeId }) : null;
            this.ExecutionType = toCopy.ExecutionType;
        }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }

    }	// end of MWFNodeTokenSearchCriteria	
}
