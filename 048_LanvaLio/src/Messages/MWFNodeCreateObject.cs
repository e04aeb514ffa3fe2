using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Node that creates objects of ObjectType and can save what it creates into SaveField.
    /// </summary>
    [Serializable]
    public class MWFNodeCreateObject : MWFNodeUI
    {
        public MWFNodeCreateObject() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// ObjectType and SaveField are rebuilt by runtime type; Min and Max copy directly.
        /// </summary>
        public MWFNodeCreateObject(MWFNodeCreateObject toCopy) : base(toCopy)
        {
            ParentExpression = toCopy.ParentExpression;
            ObjectType = toCopy.ObjectType == null ? null : (MCode)Activator.CreateInstance(toCopy.ObjectType.GetType(), toCopy.ObjectType);
            Min = toCopy.Min;
            Max = toCopy.Max;
            SaveField = toCopy.SaveField == null ? null : (MCode)Activator.CreateInstance(toCopy.SaveField.GetType(), toCopy.SaveField);
        }

        /// <summary>
        /// Optional expression to be evaluated to identify the parent of the object being created (i.e. @MyObjectField)
        /// </summary>
        [JsonProperty(PropertyName = "parentExpression")]
        public string ParentExpression { get; set; }
        /// <summary>
        /// The type of object to be created
        /// </summary>
        [JsonProperty(PropertyName = "objectType")]
        public MCode ObjectType { get; set; }
        /// <summary>
        /// Min number of times the node must be executed
        /// </summary>
        [JsonProperty(PropertyName = "min")]
        public int Min { get; set; }
        /// <summary>
        /// Max number of times the node is to be executed
        /// </summary>
        [JsonProperty(PropertyName = "max")]
        public int Max { get; set; }
        /// <summary>
        /// The field where the created object is saved
        /// </summary>
        [JsonProperty(PropertyName = "saveField")]
        public MCode SaveField { get; set; }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            // By default the node runs exactly once: Min 1 and Max 1.
            Min = 1;
            Max = 1;
        }
    }
}
