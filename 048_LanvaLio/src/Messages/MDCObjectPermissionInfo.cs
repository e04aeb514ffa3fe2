using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using LanvaLio.Enums;


namespace LanvaLio.Messages
{
    /// <summary>
    /// MDCObjectPermissionInfo message.
    /// </summary>
    
    [Serializable]
    public class MDCObjectPermissionInfo : IMessage
    {
        /// <summary>
        /// Gets or sets the Rights.
        /// </summary>
        [JsonProperty(PropertyName = "rights")]
        public IList<MCode> Rights { get; set; } = new List<MCode>();

        /// <summary>
        /// Create a <see cref="MDCObjectPermissionInfo"/> instance.
        /// </summary>
        public MDCObjectPermissionInfo()
        {
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">Instance to copy initial state of the <see cref="MDCObjectPermissionInfo"/>. May not be <c>null</c>.</param>
        public MDCObjectPermissionInfo(MDCObjectPermissionInfo toCopy)
        {
            // Object is cloned as its runtime type.
            Object = toCopy.Object == null ? null : (MCode)Activator.CreateInstance(toCopy.Object.GetType(), toCopy.Object);
            // The three flags are bool values and are copied directly.
            IsReadable = toCopy.IsReadable;
            IsUpdatable = toCopy.IsUpdatable;
            IsDeletable = toCopy.IsDeletable;
            // A new list, but the right codes are shared with the source.
            Rights = new List<MCode>(toCopy.Rights);
        }

        /// <summary>
        /// Gets or sets the Object.
        /// </summary>
        [JsonProperty(PropertyName = "object")]
        public MCode Object { get; set; }

        /// <summary>
        /// Gets or sets the IsReadable.
        /// </summary>
        [JsonProperty(PropertyName = "isReadable")]
        public bool IsReadable { get; set; }

        /// <summary>
        /// Gets or sets the IsUpdatable.
        /// </summary>
        [JsonProperty(PropertyName = "isUpdatable")]
        public bool IsUpdatable { get; set; }

        /// <summary>
        /// Gets or sets the IsDeletable.
        /// </summary>
        [JsonProperty(PropertyName = "isDeletable")]
        public bool IsDeletable { get; set; }

        /// <summary>
        /// Initialize all fields of the instance with reasonable values for message to be sent.
        /// </summary>
        public virtual void Initialize()
        {
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }

        /// <summary>
        /// Empty, so Initialize grants and clears nothing.
        /// </summary>
        void InitializeSpecificFields()
        {
        }

    }
}
