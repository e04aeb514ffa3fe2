/*
 * Pairs a field code with an EWorkflowFieldUsage value; MWFNodeFillFields keeps lists of these for
 * node and object fields. No defaults are set, so FieldName starts null and FieldUsage at the
 * enum's zero value.
 */
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MWFNodeFieldInfo : IMessage
    {
        public MWFNodeFieldInfo() : base()
        {
            InitializeSpecificFields();
        }

        public MWFNodeFieldInfo(MWFNodeFieldInfo toCopy) : base()
        {
            // A present code is rebuilt through its runtime type's constructor, while FieldUsage,
            // an enum, is copied by value.
            FieldName = toCopy.FieldName == null ? null : (MCode)Activator.CreateInstance(toCopy.FieldName.GetType(), toCopy.FieldName);
            FieldUsage = toCopy.FieldUsage;
        }

        /// <summary>
        /// The field name
        /// </summary>
        [JsonProperty(PropertyName = "fieldName")]
        public MCode FieldName { get; set; }
        /// <summary>
        /// To specify how to use the field ( I , S , O , etc .. )
        /// </summary>
        [JsonProperty(PropertyName = "fieldUsage")]
        public LanvaLio.Enums.EWorkflowFieldUsage FieldUsage { get; set; }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
