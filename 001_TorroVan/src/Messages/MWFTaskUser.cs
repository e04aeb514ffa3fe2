using System;
using TorroVan.JsonAttributes;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    [JsonConverter(typeof(JsonSubtypes), "sdstype")]
    [Serializable]
    public abstract partial class MWFTaskUser : IMessage
    {

        /// <summary>
        /// Holds one of the TYPE_ codes below; ALL_TYPE lists every accepted code.
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public string Type;

        public static readonly string TYPE_APPLICATION = "D";
        public static readonly string TYPE_FORMFIELD = "F";
        public static readonly string TYPE_SCRIPT = "S";
        public static readonly string TYPE_CREATOR = "C";
        public static readonly string[] ALL_TYPE = new[] { TYPE_APPLICATION, TYPE_FORMFIELD, TYPE_SCRIPT, TYPE_CREATOR };


        /// <summary>
        /// The default constructor of MWFTaskUser
        /// </summary>
        public MWFTaskUser() {
            InitializeSpecificFields();
        }

        /// <summary>
        /// The copy constructor of MWFTaskUser
        /// </summary>
        /// <param name="toCopy">The copied MWFTaskUser</param>
        public MWFTaskUser(MWFTaskUser toCopy) {
            // Type is a string and strings are immutable, so copying the reference is enough.
            Type = toCopy.Type;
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
