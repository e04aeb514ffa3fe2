using System;
using TorroVan.JsonAttributes;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    [JsonConverter(typeof(JsonSubtypes), "sdstype")]
    [Serializable]
    public abstract partial class MWFUser : IMessage
    {

        /// <summary>
        /// The default constructor of MWFUser
        /// </summary>
        public MWFUser() {
            InitializeSpecificFields();
        }

        /// <summary>
        /// The copy constructor of MWFUser
        /// </summary>
        /// <param name="toCopy">The copied MWFUser</param>
        public MWFUser(MWFUser toCopy) {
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
