using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    [Serializable]
    public partial class MWFTaskSignedObject : IMessage
    {

        [JsonProperty(PropertyName = "object")]
        public MCode Object;
        [JsonProperty(PropertyName = "signature")]
        public MCode Signature;


        /// <summary>
        /// The default constructor of MWFTaskSignedObject
        /// </summary>
        public MWFTaskSignedObject() {
            InitializeSpecificFields();
        }

        /// <summary>
        /// The copy constructor of MWFTaskSignedObject
        /// </summary>
        /// <param name="toCopy">The copied MWFTaskSignedObject</param>
        public MWFTaskSignedObject(MWFTaskSignedObject toCopy) {
            // Object and Signature are cloned by runtime type, and each one that is null in the
            // source stays null.
            Object = toCopy.Object != null ? (MCode)Activator.CreateInstance(toCopy.Object.GetType(), toCopy.Object) : null;
            Signature = toCopy.Signature != null ? (MCode)Activator.CreateInstance(toCopy.Signature.GetType(), toCopy.Signature) : null;
        }

        /// <summary>
        /// Initializes this object with its default values.
        /// </summary>
        public virtual void Initialize() {
            // This class has no base message type, so Initialize only applies its own defaults.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initializes the attributes that are specific to this class and not inherited.
        /// </summary>
        private void InitializeSpecificFields() {
        }

    }

}
