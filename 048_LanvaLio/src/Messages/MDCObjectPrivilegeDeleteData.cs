using Newtonsoft.Json;
using System;
using LanvaLio.Enums;


namespace LanvaLio.Messages
{
    /// <summary>
    /// MDCObjectPrivilegeDeleteData message.
    /// </summary>
    
    [Serializable]
    public class MDCObjectPrivilegeDeleteData : IMessage
    {
        /// <summary>
        /// Create a <see cref="MDCObjectPrivilegeDeleteData"/> instance.
        /// </summary>
        public MDCObjectPrivilegeDeleteData()
        {
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">Instance to copy initial state of the <see cref="MDCObjectPrivilegeDeleteData"/>. May not be <c>null</c>.</param>
        public MDCObjectPrivilegeDeleteData(MDCObjectPrivilegeDeleteData toCopy)
        {
            // The string is shared, which is enough since strings are immutable.
            Reason = toCopy.Reason;
        }

        /// <summary>
        /// Gets or sets the Reason.
        /// </summary>
        [JsonProperty(PropertyName = "reason")]
        public string Reason { get; set; }

        /// <summary>
        /// Initialize all fields of the instance with reasonable values for message to be sent.
        /// </summary>
        public virtual void Initialize()
        {
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }

        /// <summary>
        /// Empty, so Initialize keeps Reason.
        /// </summary>
        void InitializeSpecificFields()
        {
        }

    }
}
