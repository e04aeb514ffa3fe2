/*
 * Configures a split-batch workflow node as an ordered JSON list of split rules plus a fallback
 * workflow code, on top of MWFNode. The copy constructor copies the base part, then the rule list
 * and the default workflow.
 */
using LanvaLio.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MWFNodeSplitBatch : MWFNode
    {
        [JsonProperty("splitRules")]
        public IList<MWFNodeSplitBatchRule> SplitRules { get; set; } = new List<MWFNodeSplitBatchRule>();

        [JsonProperty("defaultWorkflow")]
        public MCode DefaultWorkflow { get; set; }

        public MWFNodeSplitBatch() {
            InitializeSpecificFields();
        }


        public MWFNodeSplitBatch(MWFNodeSplitBatch toCopy)
            : base(toCopy)
        {
            // Only the list container is new; the MWFNodeSplitBatchRule objects are shared with
            // the source, unlike DefaultWorkflow, which is cloned next.
            this.SplitRules = new List<MWFNodeSplitBatchRule>(toCopy.SplitRules);
            this.DefaultWorkflow = toCopy.DefaultWorkflow != null ? (MCode)Activator.CreateInstance(toCopy.DefaultWorkflow.GetType(), new object[] { toCopy.DefaultWorkflow }) : null;
        }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }

    }	// end of MWFNodeSplitBatch	
}
