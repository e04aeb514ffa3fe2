using Newtonsoft.Json;
using System;
using LanvaLio.Enums;


namespace LanvaLio.Messages
{
    /// <summary>
    /// MDCObjectRenditionInfo message.
    /// </summary>
    
    [Serializable]
    public class MDCObjectRenditionInfo : IMessage
    {
        /// <summary>
        /// Create a <see cref="MDCObjectRenditionInfo"/> instance.
        /// </summary>
        public MDCObjectRenditionInfo()
        {
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">Instance to copy initial state of the <see cref="MDCObjectRenditionInfo"/>. May not be <c>null</c>.</param>
        public MDCObjectRenditionInfo(MDCObjectRenditionInfo toCopy)
        {
            // Code is cloned; the lookups in MDCObjectInfo read Code.Code, so a null Code breaks
            // those searches.
            Code = toCopy.Code == null ? null : (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code);
            Type = toCopy.Type;
            // Date is non-nullable, so an unset date is copied as DateTime.MinValue.
            Date = toCopy.Date;
            PageCount = toCopy.PageCount;
            PageNumber = toCopy.PageNumber;
            // BinaryInfo is cloned, not shared.
            BinaryInfo = toCopy.BinaryInfo == null ? null : (MBinaryContentInfo)Activator.CreateInstance(toCopy.BinaryInfo.GetType(), toCopy.BinaryInfo);
        }

        /// <summary>
        /// Gets or sets the Code.
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }

        /// <summary>
        /// Gets or sets the Type.
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public EDCObjectRenditionType Type { get; set; }

        /// <summary>
        /// Gets or sets the Date.
        /// </summary>
        [JsonProperty(PropertyName = "date")]
        public DateTime Date { get; set; }

        /// <summary>
        /// Gets or sets the PageCount.
        /// </summary>
        [JsonProperty(PropertyName = "pageCount")]
        public int? PageCount { get; set; }

        /// <summary>
        /// Gets or sets the PageNumber.
        /// </summary>
        [JsonProperty(PropertyName = "pageNumber")]
        public int? PageNumber { get; set; }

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
        /// Empty, so Initialize keeps every rendition field.
        /// </summary>
        void InitializeSpecificFields()
        {
        }

    }
}
