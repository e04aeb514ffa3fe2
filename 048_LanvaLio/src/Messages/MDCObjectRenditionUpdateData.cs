using System;

using Newtonsoft.Json;


namespace LanvaLio.Messages
{
    /// <summary>
    /// MDCObjectRenditionUpdateData message.
    /// </summary>
    
    [Serializable]
    public class MDCObjectRenditionUpdateData : IMessage
    {
        /// <summary>
        /// Create a <see cref="MDCObjectRenditionUpdateData"/> instance.
        /// </summary>
        public MDCObjectRenditionUpdateData()
        {
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">Instance to copy initial state of the <see cref="MDCObjectRenditionUpdateData"/>. May not be <c>null</c>.</param>
        public MDCObjectRenditionUpdateData(MDCObjectRenditionUpdateData toCopy)
        {
            // PageCount is nullable; Data is cloned as its runtime type.
            PageCount = toCopy.PageCount;
            Data = toCopy.Data == null ? null : (MBinaryContentCreateData)Activator.CreateInstance(toCopy.Data.GetType(), toCopy.Data);
        }

        /// <summary>
        /// Gets or sets the PageCount.
        /// </summary>
        [JsonProperty(PropertyName = "pageCount")]
        public int? PageCount { get; set; }

        /// <summary>
        /// Gets or sets the Data.
        /// </summary>
        [JsonProperty(PropertyName = "data")]
        public MBinaryContentCreateData Data { get; set; }

        /// <summary>
        /// Initialize all fields of the instance with reasonable values for message to be sent.
        /// </summary>
        public virtual void Initialize()
        {
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }

        /// <summary>
        /// Empty, so Initialize keeps PageCount and Data.
        /// </summary>
        void InitializeSpecificFields()
        {
        }

    }
}
