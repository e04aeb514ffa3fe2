using System;
using Newtonsoft.Json;
using LanvaLio.Enums;


namespace LanvaLio.Messages
{
    /// <summary>
    /// MDCObjectNoteInfo message.
    /// </summary>
    
    [Serializable]
    public class MDCObjectNoteInfo : IMessage
    {
        /// <summary>
        /// Create a <see cref="MDCObjectNoteInfo"/> instance.
        /// </summary>
        public MDCObjectNoteInfo()
        {
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">Instance to copy initial state of the <see cref="MDCObjectNoteInfo"/>. May not be <c>null</c>.</param>
        public MDCObjectNoteInfo(MDCObjectNoteInfo toCopy)
        {
            // Every reference field is cloned through its runtime type; a null field stays null.
            Code = toCopy.Code == null ? null : (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code);
            Version = toCopy.Version == null ? null : (MCode)Activator.CreateInstance(toCopy.Version.GetType(), toCopy.Version);
            Type = toCopy.Type;
            Creator = toCopy.Creator == null ? null : (MCode)Activator.CreateInstance(toCopy.Creator.GetType(), toCopy.Creator);
            // The dates are non-nullable DateTime, so an unset date is copied as
            // DateTime.MinValue.
            CreationDate = toCopy.CreationDate;
            LastUpdateDate = toCopy.LastUpdateDate;
            // Strings are immutable, so sharing the reference is enough.
            Text = toCopy.Text;
            // BinaryInfo is cloned, not shared.
            BinaryInfo = toCopy.BinaryInfo == null ? null : (MBinaryContentInfo)Activator.CreateInstance(toCopy.BinaryInfo.GetType(), toCopy.BinaryInfo);
        }

        /// <summary>
        /// Gets or sets the Code.
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }

        /// <summary>
        /// Gets or sets the Version.
        /// </summary>
        [JsonProperty(PropertyName = "version")]
        public MCode Version { get; set; }

        /// <summary>
        /// Gets or sets the Type.
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public EDCObjectNoteTypeFinal Type { get; set; }

        /// <summary>
        /// Gets or sets the Creator.
        /// </summary>
        [JsonProperty(PropertyName = "creator")]
        public MCode Creator { get; set; }

        /// <summary>
        /// Gets or sets the CreationDate.
        /// </summary>
        [JsonProperty(PropertyName = "creationDate")]
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// Gets or sets the LastUpdateDate.
        /// </summary>
        [JsonProperty(PropertyName = "lastUpdateDate")]
        public DateTime LastUpdateDate { get; set; }

        /// <summary>
        /// Gets or sets the Text.
        /// </summary>
        [JsonProperty(PropertyName = "text")]
        public string Text { get; set; }

        /// <summary>
        /// Gets or sets the BinaryInfo.
        /// </summary>
        [JsonProperty(PropertyName = "binaryInfo")]
        public MBinaryContentInfo BinaryInfo { get; set; }

        /// <summary>
        /// Initialize all fields of the instance with reasonable values for message to be sent.
        /// </summary>
        public virtual void Initialize()
        {
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }

        /// <summary>
        /// Empty, so Initialize leaves all note fields unchanged.
        /// </summary>
        void InitializeSpecificFields()
        {
        }

    }
}
