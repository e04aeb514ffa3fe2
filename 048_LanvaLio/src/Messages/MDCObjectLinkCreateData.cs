using Newtonsoft.Json;
using System;
using LanvaLio.Enums;


namespace LanvaLio.Messages
{
    /// <summary>
    /// MDCObjectLinkCreateData message.
    /// </summary>
    
    [Serializable]
    public class MDCObjectLinkCreateData : IMessage
    {
        /// <summary>
        /// Create a <see cref="MDCObjectLinkCreateData"/> instance.
        /// </summary>
        public MDCObjectLinkCreateData()
        {
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">Instance to copy initial state of the <see cref="MDCObjectLinkCreateData"/>. May not be <c>null</c>.</param>
        public MDCObjectLinkCreateData(MDCObjectLinkCreateData toCopy)
        {
            // Both codes are cloned as their runtime type, so the copy shares no MCode instance
            // with the source.
            TargetObject = toCopy.TargetObject == null ? null : (MCode)Activator.CreateInstance(toCopy.TargetObject.GetType(), toCopy.TargetObject);
            Category = toCopy.Category == null ? null : (MCode)Activator.CreateInstance(toCopy.Category.GetType(), toCopy.Category);
        }

        /// <summary>
        /// Gets or sets the TargetObject.
        /// </summary>
        [JsonProperty(PropertyName = "targetObject")]
        public MCode TargetObject { get; set; }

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
        /// Empty, so Initialize leaves TargetObject and Category as they are.
        /// </summary>
        void InitializeSpecificFields()
        {
        }

    }
}
