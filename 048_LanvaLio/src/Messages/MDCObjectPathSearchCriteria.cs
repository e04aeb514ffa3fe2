using Newtonsoft.Json;
using System;
using LanvaLio.Enums;


namespace LanvaLio.Messages
{
    /// <summary>
    /// MDCObjectPathSearchCriteria message.
    /// </summary>
    
    [Serializable]
    public class MDCObjectPathSearchCriteria : IMessage
    {
        /// <summary>
        /// Create a <see cref="MDCObjectPathSearchCriteria"/> instance.
        /// </summary>
        public MDCObjectPathSearchCriteria()
        {
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">Instance to copy initial state of the <see cref="MDCObjectPathSearchCriteria"/>. May not be <c>null</c>.</param>
        public MDCObjectPathSearchCriteria(MDCObjectPathSearchCriteria toCopy)
        {
            // Child is cloned as its runtime type.
            Child = toCopy.Child == null ? null : (MCode)Activator.CreateInstance(toCopy.Child.GetType(), toCopy.Child);
            // LockOptions is cloned through its copy constructor, so the flags of the copy are
            // separate from the source.
            LockOptions = toCopy.LockOptions == null ? null : (MDCObjectLockOptions)Activator.CreateInstance(toCopy.LockOptions.GetType(), toCopy.LockOptions);
        }

        /// <summary>
        /// Gets or sets the Child.
        /// </summary>
        [JsonProperty(PropertyName = "child")]
        public MCode Child { get; set; }

        /// <summary>
        /// Gets or sets the LockOptions.
        /// </summary>
        [JsonProperty(PropertyName = "lockOptions")]
        public MDCObjectLockOptions LockOptions { get; set; }

        /// <summary>
        /// Initialize all fields of the instance with reasonable values for message to be sent.
        /// </summary>
        public virtual void Initialize()
        {
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }

        /// <summary>
        /// Empty, so LockOptions is not reset to its false defaults here.
        /// </summary>
        void InitializeSpecificFields()
        {
        }

    }
}
