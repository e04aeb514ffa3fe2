using Newtonsoft.Json;
using System;
using System.Collections.Generic;

using LanvaLio.Enums;


namespace LanvaLio.Messages
{
    /// <summary>
    /// MDCObjectMail message.
    /// </summary>
    
    [Serializable]
    public class MDCObjectMail : MTextMail
    {
        /// <summary>
        /// Gets or sets the ObjectCodes.
        /// </summary>
        [JsonProperty(PropertyName = "objectCodes")]
        public IList<MCode> ObjectCodes { get; set; } = new List<MCode>();

        /// <summary>
        /// Gets or sets the PresentationRenditionCodes.
        /// </summary>
        [JsonProperty(PropertyName = "presentationRenditionCodes")]
        public IList<MCode> PresentationRenditionCodes { get; set; } = new List<MCode>();

        /// <summary>
        /// Create a <see cref="MDCObjectMail"/> instance.
        /// </summary>
        public MDCObjectMail()
        {
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">Instance to copy initial state of the <see cref="MDCObjectMail"/>. May not be <c>null</c>.</param>
        public MDCObjectMail(MDCObjectMail toCopy)
            : base(toCopy) // Copy inherited properties
        {
            // The nullable flags below keep null in the copy, so a setting left unset stays unset.
            SendMode = toCopy.SendMode;
            // New lists, but the MCode elements are shared with the source.
            ObjectCodes = new List<MCode>(toCopy.ObjectCodes);
            PresentationRenditionCodes = new List<MCode>(toCopy.PresentationRenditionCodes);
            GenerateOverview = toCopy.GenerateOverview;
            GenerateContent = toCopy.GenerateContent;
            DaysOfValidity = toCopy.DaysOfValidity;
            Group = toCopy.Group;
            MaximumNumberOfAttachments = toCopy.MaximumNumberOfAttachments;
            MaximumAttachmentSize = toCopy.MaximumAttachmentSize;
        }

        /// <summary>
        /// Gets or sets the SendMode.
        /// </summary>
        [JsonProperty(PropertyName = "sendMode")]
        public EDCObjectMailSendMode SendMode { get; set; }

        /// <summary>
        /// Gets or sets the GenerateOverview.
        /// </summary>
        [JsonProperty(PropertyName = "generateOverview")]
        public bool? GenerateOverview { get; set; }

        /// <summary>
        /// Gets or sets the GenerateContent.
        /// </summary>
        [JsonProperty(PropertyName = "generateContent")]
        public bool? GenerateContent { get; set; }

        /// <summary>
        /// Gets or sets the DaysOfValidity.
        /// </summary>
        [JsonProperty(PropertyName = "daysOfValidity")]
        public int? DaysOfValidity { get; set; }

        /// <summary>
        /// Gets or sets the Group.
        /// </summary>
        [JsonProperty(PropertyName = "group")]
        public bool? Group { get; set; }

        /// <summary>
        /// Gets or sets the MaximumNumberOfAttachments.
        /// </summary>
        [JsonProperty(PropertyName = "maximumNumberOfAttachments")]
        public int MaximumNumberOfAttachments { get; set; }

        /// <summary>
        /// Gets or sets the MaximumAttachmentSize.
        /// </summary>
        [JsonProperty(PropertyName = "maximumAttachmentSize")]
        public long MaximumAttachmentSize { get; set; }

        /// <summary>
        /// Initialize all fields of the instance with reasonable values for message to be sent.
        /// </summary>
        public override void Initialize()
        {
            // Base mail defaults are set first, then the attachment limits below.
            base.Initialize();
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }

        void InitializeSpecificFields()
        {
            // Default is at most one attachment.
            MaximumNumberOfAttachments = 1;
            // 10485760 bytes = 10 * 1024 * 1024, that is 10 MiB per attachment.
            MaximumAttachmentSize = 10485760;
        }

    }
}
