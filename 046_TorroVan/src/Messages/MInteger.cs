using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{

    /// <summary>
    /// Encapsulation of an integer value in a message. Used to transfer an integer within a service invocation.
    /// </summary>
    [Serializable]
    public class MInteger : IMessage
    {

        /// <summary>
        /// Defaults to 0 when the value is absent from the JSON.
        /// </summary>
        [JsonProperty(PropertyName = "value")]
        public int Value;

        public MInteger()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor. Value is an int, so this gives a full copy.
        /// </summary>
        public MInteger(MInteger toCopy)
        {
            Value = toCopy.Value;
        }

        public virtual void Initialize()
        {
            InitializeSpecificFields(); // client fields initializations
        }

        private void InitializeSpecificFields()
        {
        }
    } // class MInteger
} // namespace TorroVan.Messages
