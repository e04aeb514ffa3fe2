/*
 * Describes one split rule: a level code, a field, a value, a target workflow code and an optional
 * order, with the level codes gathered in ALL_LEVEL. A new or re-initialized rule gets Level set
 * to LEVEL_DOCUMENT; every other field keeps whatever it held.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

/// node split batch Level
namespace TorroVan.Messages
{
    [Serializable]
    public class MWFNodeSplitBatchRule: IMessage
    {
        // A level can be expressed via any of the variable below:

        public static readonly string LEVEL_UNIT = "U";

        public static readonly string LEVEL_DOCUMENT = "D";

        public static readonly string LEVEL_PAGE = "P";

        public static readonly string[] ALL_LEVEL = { LEVEL_UNIT, LEVEL_DOCUMENT, LEVEL_PAGE };

        [JsonProperty(PropertyName = "level")]
        public string Level;

        [JsonProperty(PropertyName = "field")]
        public string Field;

        [JsonProperty(PropertyName = "value")]
        public string Value;

        [JsonProperty(PropertyName = "workflow")]
        public MCode Workflow;

        [JsonProperty(PropertyName = "order")]
        public int? Order;

        public MWFNodeSplitBatchRule()
        {
            InitializeSpecificFields();
        }

        public MWFNodeSplitBatchRule(MWFNodeSplitBatchRule toCopy)
        {
            Level = toCopy.Level;
            Field = toCopy.Field;
            Value = toCopy.Value;
            // Activator builds an object of the source's runtime type through that type's
            // constructor taking the source, so a subclass of MCode stays that subclass. A null
            // source stays null.
            Workflow = (null != toCopy.Workflow) ? (MCode)Activator.CreateInstance(toCopy.Workflow.GetType(), toCopy.Workflow) : default(MCode);
            Order = toCopy.Order;
        }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            Level = LEVEL_DOCUMENT;
        }
    }
}
