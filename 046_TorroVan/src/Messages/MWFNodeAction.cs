using System;
using System.Collections.Generic;
using TorroVan.JsonAttributes;
using Newtonsoft.Json;

namespace TorroVan.Messages {

    [Serializable]
    public class MWFNodeAction : MWFNode {

        /// <summary>
        /// Actions run by this node, held in list order; the list starts empty, never null.
        /// </summary>
        [JsonProperty(PropertyName = "actions")]
        public IList<MAction> Actions = new List<MAction>();



        /// <summary>
        ///   <para>Creates a new instance of type 'WFNodeAction'.</para>
        /// </summary>
        public MWFNodeAction() {
            InitializeSpecificFields();
        }


        /// <summary>
        ///   <para>Creates a new instance of type 'WFNodeAction', initializing its fields with default values:</para>
        ///   <list type="bullet">
        ///   </list>
        ///   <para>Field 'Actions' must be initialized separately.</para>
        /// </summary>
        public MWFNodeAction(MWFNodeAction toCopy) : base(toCopy) {
            // New list, but the MAction items are shared with the source node.
            this.Actions = new List<MAction>(toCopy.Actions);
        }

            
        /// <summary>
        /// Node defaults are set first; this class adds none of its own.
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
