using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using TorroVan.Types;
using LanvaLio.Enums;


namespace LanvaLio.Messages
{
    /// <summary>
    /// MDCObjectMergeOptions message.
    /// </summary>
    
    [Serializable]
    public class MDCObjectMergeOptions : IMessage
    {
        /// <summary>
        /// Gets or sets the ObjectsToMerge.
        /// </summary>
        [JsonProperty(PropertyName = "objectsToMerge")]
        public IList<MCode> ObjectsToMerge { get; set; } = new List<MCode>();

        /// <summary>
        /// Gets or sets the Binary.
        /// </summary>
        [JsonProperty(PropertyName = "binary")]
        public BinaryData Binary { get; set; } = new BinaryData();

        /// <summary>
        /// Create a <see cref="MDCObjectMergeOptions"/> instance.
        /// </summary>
        public MDCObjectMergeOptions()
        {
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">Instance to copy initial state of the <see cref="MDCObjectMergeOptions"/>. May not be <c>null</c>.</param>
        public MDCObjectMergeOptions(MDCObjectMergeOptions toCopy)
        {
            // Binary refers to the same BinaryData instance as the source.
            Binary = toCopy.Binary;
            SourceObject = toCopy.SourceObject == null ? null : (MCode)Activator.CreateInstance(toCopy.SourceObject.GetType(), toCopy.SourceObject);
            // A new list holding the same MCode instances as the source.
            ObjectsToMerge = new List<MCode>(toCopy.ObjectsToMerge);
        }

        /// <summary>
        /// Gets or sets the SourceObject.
        /// </summary>
        [JsonProperty(PropertyName = "sourceObject")]
        public MCode SourceObject { get; set; }

        /// <summary>
        /// Initialize all fields of the instance with reasonable values for message to be sent.
        /// </summary>
        public virtual void Initialize()
        {
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }

        /// <summary>
        /// Empty, so Initialize leaves SourceObject, the list and Binary unchanged.
        /// </summary>
        void InitializeSpecificFields()
        {
        }

    }
}
