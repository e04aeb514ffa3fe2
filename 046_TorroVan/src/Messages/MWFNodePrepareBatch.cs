using System;

namespace TorroVan.Messages {

    /// <summary>
    /// Node type with no fields of its own; its behaviour comes from the type name sent in
    /// "sdstype".
    /// </summary>
    [Serializable]
    public class MWFNodePrepareBatch : MWFNode {

        /// <summary>
        ///   <para>Creates a new instance of type 'WFNodePrepareBatch'.</para>
        /// </summary>
        public MWFNodePrepareBatch() {
            InitializeSpecificFields();
        }


        /// <summary>
        ///   <para>Creates a new instance of type 'WFNodePrepareBatch', initializing its fields with default values:</para>
        ///   <list type="bullet">
        ///   </list>
        /// </summary>
        public MWFNodePrepareBatch(MWFNodePrepareBatch toCopy) : base(toCopy) {
        }

            
        /// <summary>
        /// Only the base node defaults apply.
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
