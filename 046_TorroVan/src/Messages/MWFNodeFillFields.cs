using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TorroVan.Messages {

    [Serializable]
    public class MWFNodeFillFields : MWFNodeUI {
        /// <summary>
        /// Fields of the node and of the object to fill, each with its usage; both lists start
        /// empty.
        /// </summary>
        [JsonProperty(PropertyName = "nodeFields")]
        public IList<MWFNodeFieldInfo> NodeFields = new List<MWFNodeFieldInfo>();

        [JsonProperty(PropertyName = "objectFields")]
        public IList<MWFNodeFieldInfo> ObjectFields = new List<MWFNodeFieldInfo>();


        /// <summary>
        ///   <para>Creates a new instance of type 'WFNodeFillFields'.</para>
        /// </summary>
        public MWFNodeFillFields() {
            InitializeSpecificFields();
        }


        /// <summary>
        ///   <para>Creates a new instance of type 'WFNodeFillFields', initializing its fields with default values:</para>
        ///   <list type="bullet">
        ///   </list>
        ///   <para>Field 'NodeFields' must be initialized separately.</para>
        ///   <para>Field 'ObjectFields' must be initialized separately.</para>
        /// </summary>
        public MWFNodeFillFields(MWFNodeFillFields toCopy) : base(toCopy) {
            // New lists, but the MWFNodeFieldInfo items are shared, so changing a usage changes it
            // in both copies.
            this.NodeFields = new List<MWFNodeFieldInfo>(toCopy.NodeFields);
            this.ObjectFields = new List<MWFNodeFieldInfo>(toCopy.ObjectFields);
        }

            
        /// <summary>
        /// Node defaults come first; this class adds none of its own.
        /// </summary>
        public override void Initialize() {
            // Initialize parent's fields
            base.Initialize();

            // Initialize this instance's fields
            InitializeSpecificFields();
        }


        private void InitializeSpecificFields() {
        }

    }
}
