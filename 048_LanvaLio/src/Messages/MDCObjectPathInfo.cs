using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using LanvaLio.Enums;
namespace LanvaLio.Messages
{
    /// <summary>
    /// MDCObjectPathInfo message.
    /// </summary>
    
    [Serializable]
    public class MDCObjectPathInfo : IMessage
    {
        /// <summary>
        /// Gets or sets the Ancestors.
        /// </summary>
        [JsonProperty(PropertyName = "ancestors")]
        public IList<MDCObjectShortInfo> Ancestors { get; set; } = new List<MDCObjectShortInfo>();

        /// <summary>
        /// Create a <see cref="MDCObjectPathInfo"/> instance.
        /// </summary>
        public MDCObjectPathInfo()
        {
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">Instance to copy initial state of the <see cref="MDCObjectPathInfo"/>. May not be <c>null</c>.</param>
        public MDCObjectPathInfo(MDCObjectPathInfo toCopy)
        {
            // A new list that shares its ancestor objects with the source.
            Ancestors = new List<MDCObjectShortInfo>(toCopy.Ancestors);
        }

        /// <summary>
        /// Initialize all fields of the instance with reasonable values for message to be sent.
        /// </summary>
        public virtual void Initialize()
        {
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }

        /// <summary>
        /// Empty, so Initialize keeps the ancestors list as it is.
        /// </summary>
        void InitializeSpecificFields()
        {
        }

    }
}
