/*
 * Holds one split rule: a level, a field and value pair, the target workflow code and an optional
 * order, all JSON-mapped. Construction and Initialize set Level to Document; the copy constructor
 * copies all five members without reapplying that default, so a copied rule keeps the source's
 * level.
 */
using LanvaLio.Enums;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MWFNodeSplitBatchRule : IMessage
    {
        [JsonProperty("level")]
        public EWorkflowSplitBatchRuleLevel Level { get; set; }

        [JsonProperty("field")]
        public string Field { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }

        [JsonProperty("workflow")]
        public MCode Workflow { get; set; }

        [JsonProperty("order")]
        public int? Order { get; set; }

        public MWFNodeSplitBatchRule() {
            InitializeSpecificFields();
        }


        public MWFNodeSplitBatchRule(MWFNodeSplitBatchRule toCopy) {
            this.Level = toCopy.Level;
            this.Field = toCopy.Field;
            this.Value = toCopy.Value;
            this.Workflow = toCopy.Workflow != null ? (MCode)Activator.CreateInstance(toCopy.Workflow.GetType(), new object[] { toCopy.Workflow }) : null;
            this.Order = toCopy.Order;
        }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            // Calling Initialize on an existing rule overwrites whatever Level it held; Field,
            // Value, Workflow and Order keep their values.
            Level = EWorkflowSplitBatchRuleLevel.Document;
        }

    }	// end of MWFNodeSplitBatchRule	
}
