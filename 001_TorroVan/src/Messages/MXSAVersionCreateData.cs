using System;
using TorroVan.LowLevel;
using TorroVan.Types;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    [Serializable]
    public partial class MXSAVersionCreateData : MXSAVersionUpdateData
    {

        /// <summary>
        /// Name and Binary are copied by the copy constructor; otherwise Binary keeps the fresh empty
        /// instance set by its initializer.
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        public string Name;
        [JsonProperty(PropertyName = "binary")]
        public BinaryData Binary = new BinaryData();


        /// <summary>
        /// The default constructor of MXSAVersionCreateData
        /// </summary>
        public MXSAVersionCreateData() {
            InitializeSpecificFields();
        }

        /// <summary>
        /// The copy constructor of MXSAVersionCreateData
        /// </summary>
        /// <param name="toCopy">The copied MXSAVersionCreateData</param>
        public MXSAVersionCreateData(MXSAVersionCreateData toCopy) : base(toCopy) {
            // Strings are immutable, so copying the reference is enough.
            Name = toCopy.Name;
            Binary = toCopy.Binary;
        }

        /// <summary>
        /// Initializes this object with its default values.
        /// </summary>
        public override void Initialize() {
            base.Initialize();
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initializes the attributes that are specific to this class and not inherited.
        /// </summary>
        private void InitializeSpecificFields() {
        }

    }

}
