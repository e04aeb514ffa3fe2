using System;

namespace TorroVan.Messages {

    /// <summary>
    /// Node type with no fields of its own; its behaviour comes from the type name sent in
    /// "sdstype".
    /// </summary>
    [Serializable]
    public class MWFNodeDisposeBatch : MWFNode {

        /// <summary>
        ///   <para>Creates a new instance of type 'WFNodeDisposeBatch'.</para>
        /// </summary>
        public MWFNodeDisposeBatch() {
            InitializeSpecificFields();
        }


        /// <summary>
        ///   <para>Creates a new instance of type 'WFNodeDisposeBatch', initializing its fields with default values:</para>
        ///   <list type="bullet">
        ///   </list>
        /// </summary>
        public MWFNodeDisposeBatch(MWFNodeDisposeBatch toCopy) : base(toCopy) {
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
