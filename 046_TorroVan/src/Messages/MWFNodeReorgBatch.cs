using System;

namespace TorroVan.Messages {

    /// <summary>
    /// Node type with no fields of its own; its behaviour comes from the type name sent in
    /// "sdstype".
    /// </summary>
    [Serializable]
    public class MWFNodeReorgBatch : MWFNode {

        /// <summary>
        ///   <para>Creates a new instance of type 'WFNodeReorgBatch'.</para>
        /// </summary>
        public MWFNodeReorgBatch() {
            InitializeSpecificFields();
        }


        /// <summary>
        ///   <para>Creates a new instance of type 'WFNodeReorgBatch', initializing its fields with default values:</para>
        ///   <list type="bullet">
        ///   </list>
        /// </summary>
        public MWFNodeReorgBatch(MWFNodeReorgBatch toCopy) : base(toCopy) {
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
