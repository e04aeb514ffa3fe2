using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using LanvaLio.Enums;


namespace LanvaLio.Messages
{
    /// <summary>
    /// MDCObjectPath message.
    /// </summary>
    
    [Serializable]
    public class MDCObjectPath : IMessage
    {
        /// <summary>
        /// Gets or sets the Elements.
        /// </summary>
        [JsonProperty(PropertyName = "elements")]
        public IList<string> Elements { get; set; } = new List<string>();

        /// <summary>
        /// Create a <see cref="MDCObjectPath"/> instance.
        /// </summary>
        public MDCObjectPath()
        {
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">Instance to copy initial state of the <see cref="MDCObjectPath"/>. May not be <c>null</c>.</param>
        public MDCObjectPath(MDCObjectPath toCopy)
        {
            // Reference is cloned as its runtime type.
            Reference = toCopy.Reference == null ? null : (MCode)Activator.CreateInstance(toCopy.Reference.GetType(), toCopy.Reference);
            // Strings are immutable, so this new list is fully separate from the source.
            Elements = new List<string>(toCopy.Elements);
        }

        /// <summary>
        /// Gets or sets the Reference.
        /// </summary>
        [JsonProperty(PropertyName = "reference")]
        public MCode Reference { get; set; }

        /// <summary>
        /// Initialize all fields of the instance with reasonable values for message to be sent.
        /// </summary>
        public virtual void Initialize()
        {
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }

        /// <summary>
        /// Empty, so Initialize keeps the elements and the reference.
        /// </summary>
        void InitializeSpecificFields()
        {
        }

    }
}
