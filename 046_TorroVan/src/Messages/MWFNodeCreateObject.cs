using System;
using Newtonsoft.Json;

namespace TorroVan.Messages {

    [Serializable]
    public class MWFNodeCreateObject : MWFNodeUI {
        /// <summary>
        /// A node that creates objects of ObjectType and stores them in SaveField; Min and Max
        /// bound how many.
        /// </summary>
        [JsonProperty(PropertyName = "parentExpression")]
        public string ParentExpression;

        [JsonProperty(PropertyName = "objectType")]
        public MCode ObjectType;

        [JsonProperty(PropertyName = "min")]
        public int Min;

        [JsonProperty(PropertyName = "max")]
        public int Max;

        [JsonProperty(PropertyName = "saveField")]
        public MCode SaveField;


        /// <summary>
        ///   <para>Creates a new instance of type 'WFNodeCreateObject'.</para>
        /// </summary>
        public MWFNodeCreateObject() {
            InitializeSpecificFields();
        }


        /// <summary>
        ///   <para>Creates a new instance of type 'WFNodeCreateObject', initializing its fields with default values:</para>
        ///   <list type="bullet">
        ///     <item><term>Max</term><description>1</description></item>
        ///     <item><term>Min</term><description>1</description></item>
        ///   </list>
        ///   <para>Field 'ParentExpression' must be initialized separately.</para>
        ///   <para>Field 'ObjectType' must be initialized separately.</para>
        ///   <para>Field 'SaveField' must be initialized separately.</para>
        /// </summary>
        public MWFNodeCreateObject(MWFNodeCreateObject toCopy) : base(toCopy) {
            this.ParentExpression = toCopy.ParentExpression;
            this.ObjectType = toCopy.ObjectType != null ? (MCode) Activator.CreateInstance(toCopy.ObjectType.GetType(), new object[] { toCopy.ObjectType }) : null;
            // Min and Max are copied unchecked; nothing here keeps Min no greater than Max.
            this.Min = toCopy.Min;
            this.Max = toCopy.Max;
            this.SaveField = toCopy.SaveField != null ? (MCode) Activator.CreateInstance(toCopy.SaveField.GetType(), new object[] { toCopy.SaveField }) : null;
        }

            
        public override void Initialize() {
            // Initialize parent's fields
            base.Initialize();

            // Initialize this instance's fields
            InitializeSpecificFields();
        }


        /// <summary>
        /// By default exactly one object is created, with Min and Max both 1.
        /// </summary>
        private void InitializeSpecificFields() {
            this.Min = 1;
            this.Max = 1;
        }

    }
}
