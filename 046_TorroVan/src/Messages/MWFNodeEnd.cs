using System;

namespace TorroVan.Messages {

    /// <summary>
    /// Final node of a graph; it adds no fields, so only its type name sets it apart.
    /// </summary>
    [Serializable]
    public class MWFNodeEnd : MWFNode {

        /// <summary>
        ///   <para>Creates a new instance of type 'WFNodeEnd'.</para>
        /// </summary>
        public MWFNodeEnd() {
            InitializeSpecificFields();
        }


        /// <summary>
        ///   <para>Creates a new instance of type 'WFNodeEnd', initializing its fields with default values:</para>
        ///   <list type="bullet">
        ///   </list>
        /// </summary>
        public MWFNodeEnd(MWFNodeEnd toCopy) : base(toCopy) {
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
