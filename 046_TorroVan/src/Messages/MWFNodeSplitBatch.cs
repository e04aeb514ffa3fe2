/*
 * Holds a default workflow code and a list of split rules, serialized as "defaultWorkflow" and
 * "splitRules". The copy constructor runs the MWFNode copy first, then copies this class's fields.
 * Initialize likewise resets the base before this class, which sets no defaults of its own.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace TorroVan.Messages
{
    [Serializable]
    public class MWFNodeSplitBatch : MWFNode
    {
        [JsonProperty(PropertyName = "defaultWorkflow")]
        public MCode DefaultWorkflow;

        [JsonProperty(PropertyName = "splitRules")]
        public IList<MWFNodeSplitBatchRule> SplitRules = new List<MWFNodeSplitBatchRule>();

        public MWFNodeSplitBatch()
        {
            InitializeSpecificFields();
        }

        public MWFNodeSplitBatch(MWFNodeSplitBatch toCopy) : base(toCopy)
        {
            // The list is new but the rule objects in it are the same ones, so editing a rule
            // through the copy also changes the original.
            SplitRules = new List<MWFNodeSplitBatchRule>(toCopy.SplitRules);
            DefaultWorkflow = (null != toCopy.DefaultWorkflow) ? (MCode)Activator.CreateInstance(toCopy.DefaultWorkflow.GetType(), toCopy.DefaultWorkflow) : default(MCode);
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
