using System;
using Newtonsoft.Json;

namespace TorroVan.Messages {

    [Serializable]
    public class MWFNodeSign : MWFNodeUI {
        /// <summary>
        /// A single MWFObjectToSign, not a list, despite the plural name.
        /// </summary>
        [JsonProperty(PropertyName = "objectsToSign")]
        public MWFObjectToSign ObjectsToSign;


        /// <summary>
        ///   <para>Creates a new instance of type 'WFNodeSign'.</para>
        /// </summary>
        public MWFNodeSign() {
            InitializeSpecificFields();
        }


        /// <summary>
        ///   <para>Creates a new instance of type 'WFNodeSign', initializing its fields with default values:</para>
        ///   <list type="bullet">
        ///   </list>
        ///   <para>Field 'ObjectsToSign' must be initialized separately.</para>
        /// </summary>
        public MWFNodeSign(MWFNodeSign toCopy) : base(toCopy) {
            // Cloned through its runtime type's copy constructor, so a subclass keeps its type;
            // null stays null.
            this.ObjectsToSign = toCopy.ObjectsToSign != null ? (MWFObjectToSign) Activator.CreateInstance(toCopy.ObjectsToSign.GetType(), new object[] { toCopy.ObjectsToSign }) : null;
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
