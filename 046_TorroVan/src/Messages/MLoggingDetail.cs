using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

#pragma warning disable 1574

namespace TorroVan.Messages
{
    /// <summary>
    /// Abstract base for structured audit details; the JSON converter picks the subtype from the
    /// sdstype field.
    /// </summary>
    [Serializable]
    [JsonConverter(typeof(TorroVan.JsonAttributes.JsonSubtypes), "sdstype")]
    public abstract class MLoggingDetail : IMessage
    {
        /// <summary>
        /// Instantiates the object MLoggingDetail with default values.
        /// </summary>
        public MLoggingDetail()
        {
         InitializeSpecificFields();
        }
        /// <summary>
        /// Copy constructor for the object MLoggingDetail.
        /// </summary>
        /// <param name="toCopy">The object from which to copy all data.</param>
        public MLoggingDetail(MLoggingDetail toCopy)
        {
        }
        /// <summary>
        /// Always written as the runtime class name, e.g. MLoggingDetailBaseInfo, so renaming a
        /// subclass changes its JSON and breaks reading older data.
        /// </summary>
        [JsonProperty(PropertyName = "sdstype")]
        public string SdsType
        {
            // Read-only, so deserialization cannot set it; the converter uses it only to choose
            // the type.
            get 
            { 
                return GetType().Name; 
            }
        }
        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public virtual void Initialize()
        {
         InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
