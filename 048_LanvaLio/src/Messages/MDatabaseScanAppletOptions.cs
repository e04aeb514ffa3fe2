namespace LanvaLio.Messages
{
    using System;
    using Newtonsoft.Json;

    /// <summary>
    /// Representation of DatabaseScanAppletOptions message.
    /// </summary>
    [Serializable]
    public class MDatabaseScanAppletOptions : IMessage
    {
        /// <summary>
        /// Creates a new instance of the <see cref="MDatabaseScanAppletOptions"/> class.
        /// </summary>
        public MDatabaseScanAppletOptions()
        {
            // Defaults are applied here, so a new instance starts with South, Speed, 128x128
            // thumbnails, -1 limits, Local/ReadWrite and port 9009, not nulls.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Creates a new instance of the <see cref="MDatabaseScanAppletOptions"/> class as a copy of an existing one.
        /// </summary>
        public MDatabaseScanAppletOptions(MDatabaseScanAppletOptions toCopy)
        {
            // Copies every field from toCopy without running the defaults first, so a null field
            // in the source stays null in the copy. A null toCopy throws NullReferenceException.
            ThumbnailsViewerLocation = toCopy.ThumbnailsViewerLocation;
            ThumbnailsScalingMethod = toCopy.ThumbnailsScalingMethod;
            ThumbnailsWidth = toCopy.ThumbnailsWidth;
            ThumbnailsHeight = toCopy.ThumbnailsHeight;
            ViewerScalingMethod = toCopy.ViewerScalingMethod;
            // MaxFileSize is copied here but gets no value in InitializeSpecificFields, so on a
            // new instance it stays null.
            MaxFileSize = toCopy.MaxFileSize;
            MaxNumberOfDocuments = toCopy.MaxNumberOfDocuments;
            MaxNumberOfPages = toCopy.MaxNumberOfPages;
            MaxNumberOfPagesPerDocument = toCopy.MaxNumberOfPagesPerDocument;
            ConfigurationStore = toCopy.ConfigurationStore;
            ConfigurationMode = toCopy.ConfigurationMode;
            ConfigurationURL = toCopy.ConfigurationURL;
            DesktopClientPort = toCopy.DesktopClientPort;
        }

        /// <summary>
        /// Gets or sets the ThumbnailsViewerLocation
        /// </summary>
        [JsonProperty(PropertyName = "thumbnailsViewerLocation")]
        public EScanAppletThumbnailsViewerLocation ThumbnailsViewerLocation { get; set; }

        /// <summary>
        /// Gets or sets the ThumbnailsScalingMethod
        /// </summary>
        [JsonProperty(PropertyName = "thumbnailsScalingMethod")]
        public Enums.EScanAppletScalingMethod ThumbnailsScalingMethod { get; set; }

        /// <summary>
        /// Gets or sets the ThumbnailsWidth
        /// </summary>
        [JsonProperty(PropertyName = "thumbnailsWidth")]
        public int? ThumbnailsWidth { get; set; }

        /// <summary>
        /// Gets or sets the ThumbnailsHeight
        /// </summary>
        [JsonProperty(PropertyName = "thumbnailsHeight")]
        public int? ThumbnailsHeight { get; set; }

        /// <summary>
        /// Gets or sets the ViewerScalingMethod
        /// </summary>
        [JsonProperty(PropertyName = "viewerScalingMethod")]
        public Enums.EScanAppletScalingMethod ViewerScalingMethod { get; set; }

        /// <summary>
        /// Gets or sets the MaxFileSize
        /// </summary>
        [JsonProperty(PropertyName = "maxFileSize")]
        public long? MaxFileSize { get; set; }

        /// <summary>
        /// Gets or sets the MaxNumberOfDocuments
        /// </summary>
        [JsonProperty(PropertyName = "maxNumberOfDocuments")]
        public int? MaxNumberOfDocuments { get; set; }

        /// <summary>
        /// Gets or sets the MaxNumberOfPages
        /// </summary>
        [JsonProperty(PropertyName = "maxNumberOfPages")]
        public int? MaxNumberOfPages { get; set; }

        /// <summary>
        /// Gets or sets the MaxNumberOfPagesPerDocument
        /// </summary>
        [JsonProperty(PropertyName = "maxNumberOfPagesPerDocument")]
        public int? MaxNumberOfPagesPerDocument { get; set; }

        /// <summary>
        /// Gets or sets the ConfigurationStore
        /// </summary>
        [JsonProperty(PropertyName = "configurationStore")]
        public EScanAppletConfigurationStore? ConfigurationStore { get; set; }

        /// <summary>
        /// Gets or sets the ConfigurationMode
        /// </summary>
        [JsonProperty(PropertyName = "configurationMode")]
        public EScanAppletConfigurationMode? ConfigurationMode { get; set; }

        /// <summary>
        /// Gets or sets the ConfigurationURL
        /// </summary>
        [JsonProperty(PropertyName = "configurationURL")]
        public string ConfigurationURL { get; set; }

        /// <summary>
        /// Gets or sets the DesktopClientPort
        /// </summary>
        [JsonProperty(PropertyName = "desktopClientPort")]
        public int? DesktopClientPort { get; set; }

        /// <summary>
        /// Initializes the <see cref="MDatabaseScanAppletOptions"/>.
        /// </summary>
        public virtual void Initialize()
        {
            // Resets the defaulted fields in place. MaxFileSize and ConfigurationURL are not
            // touched and keep their current values.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initializes specific fields of the message to default values.
        /// </summary>
        private void InitializeSpecificFields()
        {
            // Only the fields listed below get a default. Width and height are both 128, so
            // default thumbnails are square.
            ThumbnailsViewerLocation = EScanAppletThumbnailsViewerLocation.South;
            ThumbnailsScalingMethod = Enums.EScanAppletScalingMethod.Speed;
            ThumbnailsWidth = 128;
            ThumbnailsHeight = 128;
            ViewerScalingMethod = Enums.EScanAppletScalingMethod.Speed;
            // The three count limits default to -1, not null, so a serialized default message
            // writes -1 for each.
            MaxNumberOfDocuments = -1;
            MaxNumberOfPages = -1;
            MaxNumberOfPagesPerDocument = -1;
            ConfigurationStore = EScanAppletConfigurationStore.Local;
            ConfigurationMode = EScanAppletConfigurationMode.ReadWrite;
            // Same port value as the default in MDatabaseScanOptions. Change both together if they
            // must stay in step.
            DesktopClientPort = 9009;
        }
    }
}
