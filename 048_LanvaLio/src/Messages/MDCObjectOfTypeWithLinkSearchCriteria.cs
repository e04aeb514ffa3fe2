using Newtonsoft.Json;
using System;
using LanvaLio.Enums;


namespace LanvaLio.Messages
{
    /// <summary>
    /// MDCObjectOfTypeWithLinkSearchCriteria message.
    /// </summary>
    
    [Serializable]
    public class MDCObjectOfTypeWithLinkSearchCriteria : IMessage
    {
        /// <summary>
        /// Create a <see cref="MDCObjectOfTypeWithLinkSearchCriteria"/> instance.
        /// </summary>
        public MDCObjectOfTypeWithLinkSearchCriteria()
        {
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">Instance to copy initial state of the <see cref="MDCObjectOfTypeWithLinkSearchCriteria"/>. May not be <c>null</c>.</param>
        public MDCObjectOfTypeWithLinkSearchCriteria(MDCObjectOfTypeWithLinkSearchCriteria toCopy)
        {
            // Both codes are cloned as their runtime type; null stays null.
            Type = toCopy.Type == null ? null : (MCode)Activator.CreateInstance(toCopy.Type.GetType(), toCopy.Type);
            Category = toCopy.Category == null ? null : (MCode)Activator.CreateInstance(toCopy.Category.GetType(), toCopy.Category);
        }

        /// <summary>
        /// Gets or sets the Type.
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public MCode Type { get; set; }

        /// <summary>
        /// Gets or sets the Category.
        /// </summary>
        [JsonProperty(PropertyName = "category")]
        public MCode Category { get; set; }

        /// <summary>
        /// Initialize all fields of the instance with reasonable values for message to be sent.
        /// </summary>
        public virtual void Initialize()
        {
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }

        /// <summary>
        /// Empty, so Initialize leaves both criteria unchanged.
        /// </summary>
        void InitializeSpecificFields()
        {
        }

    }
}
