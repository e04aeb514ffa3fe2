using System;
using Newtonsoft.Json;

namespace TorroVan.Messages {
    /// <summary>
    /// Node search adds no criteria; only the inherited ones apply.
    /// </summary>
    [Serializable]
    public class MWFNodeSearchCriteria : MSearchCriteria {


        /// <summary>
        ///   <para>Creates a new instance of type 'WFNodeSearchCriteria'.</para>
        /// </summary>
        public MWFNodeSearchCriteria() {
            InitializeSpecificFields();
        }


        /// <summary>
        ///   <para>Creates a new instance of type 'WFNodeSearchCriteria', initializing its fields with default values:</para>
        ///   <list type="bullet">
        ///   </list>
        /// </summary>
        public MWFNodeSearchCriteria(MWFNodeSearchCriteria toCopy) : base(toCopy) {
        }

            
        /// <summary>
        /// Base criteria are initialized; there is nothing more to set here.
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
