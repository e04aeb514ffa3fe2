using System;

using Newtonsoft.Json;


namespace LanvaLio.Messages
{
    /// <summary>
    /// MDCObjectNoteUpdateData message.
    /// </summary>
    
    [Serializable]
    public class MDCObjectNoteUpdateData : IMessage
    {
        /// <summary>
        /// Create a <see cref="MDCObjectNoteUpdateData"/> instance.
        /// </summary>
        public MDCObjectNoteUpdateData()
        {
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">Instance to copy initial state of the <see cref="MDCObjectNoteUpdateData"/>. May not be <c>null</c>.</param>
        public MDCObjectNoteUpdateData(MDCObjectNoteUpdateData toCopy)
        {
            // Text is shared as an immutable string; Data is cloned as its runtime type, and null
            // stays null.
            Text = toCopy.Text;
            Data = toCopy.Data == null ? null : (MBinaryContentCreateData)Activator.CreateInstance(toCopy.Data.GetType(), toCopy.Data);
        }

        /// <summary>
        /// Gets or sets the Text.
        /// </summary>
        [JsonProperty(PropertyName = "text")]
        public string Text { get; set; }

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
        /// Empty, so Initialize sets no text or data.
        /// </summary>
        void InitializeSpecificFields()
        {
        }

    }
}
