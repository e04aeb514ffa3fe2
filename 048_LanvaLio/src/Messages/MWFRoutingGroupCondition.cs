using LanvaLio.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Message WF ROUTING GROUP CONDITION
    /// </summary>
    [Serializable]
    public class MWFRoutingGroupCondition : IMessage
    {
        /// <summary>
        /// Constructeur for serialization actions
        /// </summary>
        public MWFRoutingGroupCondition() : base()
        {
           // The Or operator default is applied here because deserialization does not run the
           // initializers in the same way, so Initialize exists to reapply it.
           InitializeSpecificFields();
        }

        /// <summary>
        /// Constructor to copy an existing object
        /// </summary>
        /// <param name="toCopy">Object to copy.</param>
        public MWFRoutingGroupCondition(MWFRoutingGroupCondition toCopy)
        {
            // The copy constructor skips InitializeSpecificFields, so a null operator stays null
            // instead of becoming Or.
            Operator = toCopy.Operator;
            // Each field condition is cloned through its runtime type, so editing one on the copy
            // leaves the source alone.
            Fields = toCopy.Fields.Select(f => (MWFRoutingFieldCondition)Activator.CreateInstance(f.GetType(), f)).ToList();
        }

        /// <summary>
        /// Fields
        /// </summary>
        [JsonProperty(PropertyName = "fields")]
        public IList<MWFRoutingFieldCondition> Fields { get; set; } = new List<MWFRoutingFieldCondition>();

        /// <summary>
        /// Operator
        /// </summary>
        [JsonProperty(PropertyName = "operator")]
        public EWorkflowRoutingConditionOperator? Operator { get; set; }

        /// <summary>
        /// From serialization default values are not set, this method needs to be called manually to set the default values
        /// </summary>
        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            // When no operator is given, the field conditions in this group are combined with Or.
            Operator = EWorkflowRoutingConditionOperator.Or;
        }
    }
}
