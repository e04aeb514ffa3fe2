using System;
using TorroVan.JsonAttributes;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    [JsonConverter(typeof(JsonSubtypes), "sdstype")]
    [Serializable]
    public abstract partial class MXSAVersionData : IMessage
    {

        /// <summary>
        /// The default constructor of MXSAVersionData
        /// </summary>
        public MXSAVersionData() {
            // Declares no fields; the JSON subtype is chosen from "sdstype", which is the runtime
            // class name.
            InitializeSpecificFields();
        }

        /// <summary>
        /// The copy constructor of MXSAVersionData
        /// </summary>
        /// <param name="toCopy">The copied MXSAVersionData</param>
        public MXSAVersionData(MXSAVersionData toCopy) {
        }

        /// <summary>
        /// Gets the name of the mapping class if this object is mapped to a class, or the name of the type if it's mapped to a base type.
        /// </summary>
        [JsonProperty(PropertyName = "sdstype")]
        public string SdsType => GetType().Name;

        /// <summary>
        /// Initializes this object with its default values.
        /// </summary>
        public virtual void Initialize() {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initializes the attributes that are specific to this class and not inherited.
        /// </summary>
        private void InitializeSpecificFields() {
        }

    }

}
