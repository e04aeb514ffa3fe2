namespace LanvaLio.Messages
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// Representation of DatabaseViewerOptions message.
    /// </summary>
    [Serializable]
    public class MDatabaseViewerOptions : IMessage
    {
        /// <summary>
        /// Creates a new instance of the <see cref="MDatabaseViewerOptions"/> class.
        /// </summary>
        public MDatabaseViewerOptions()
        {
            // Only the flags and FileMaxSize get defaults. The strings stay null and
            // ExtensionsConfig starts empty.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Creates a new instance of the <see cref="MDatabaseViewerOptions"/> class as a copy of an existing one.
        /// </summary>
        public MDatabaseViewerOptions(MDatabaseViewerOptions toCopy)
        {
            IrisViewerLicense = toCopy.IrisViewerLicense;
            DefaultViewer = toCopy.DefaultViewer;
            ShowDocumentBrowseButtons = toCopy.ShowDocumentBrowseButtons;
            ShowPageBrowseButtons = toCopy.ShowPageBrowseButtons;
            ShowVersionBrowseButtons = toCopy.ShowVersionBrowseButtons;
            ShowRenditionBrowseButtons = toCopy.ShowRenditionBrowseButtons;
            ShowMailButtons = toCopy.ShowMailButtons;
            MostRecentNotesFirst = toCopy.MostRecentNotesFirst;
            ConvertImageToJpgOnTheFly = toCopy.ConvertImageToJpgOnTheFly;
            ConvertImageToPdfOnTheFly = toCopy.ConvertImageToPdfOnTheFly;
            // Gives the copy its own list, but the MDatabaseViewerExtensionsOptions items are the
            // same instances as in the source, so editing an item affects both. A null source list
            // throws ArgumentNullException.
            ExtensionsConfig = new List<MDatabaseViewerExtensionsOptions>(toCopy.ExtensionsConfig);
            RelativeScriptPath = toCopy.RelativeScriptPath;
            // FileMaxSize is nullable, so a null value in the source is kept as null.
            FileMaxSize = toCopy.FileMaxSize;
        }

        /// <summary>
        /// Gets or sets the IrisViewerLicense
        /// </summary>
        [JsonProperty(PropertyName = "irisViewerLicense")]
        public string IrisViewerLicense { get; set; }

        /// <summary>
        /// Gets or sets the DefaultViewer
        /// </summary>
        [JsonProperty(PropertyName = "defaultViewer")]
        public string DefaultViewer { get; set; }

        /// <summary>
        /// Gets or sets the ShowDocumentBrowseButtons
        /// </summary>
        [JsonProperty(PropertyName = "showDocumentBrowseButtons")]
        public bool ShowDocumentBrowseButtons { get; set; }

        /// <summary>
        /// Gets or sets the ShowPageBrowseButtons
        /// </summary>
        [JsonProperty(PropertyName = "showPageBrowseButtons")]
        public bool ShowPageBrowseButtons { get; set; }

        /// <summary>
        /// Gets or sets the ShowVersionBrowseButtons
        /// </summary>
        [JsonProperty(PropertyName = "showVersionBrowseButtons")]
        public bool ShowVersionBrowseButtons { get; set; }

        /// <summary>
        /// Gets or sets the ShowRenditionBrowseButtons
        /// </summary>
        [JsonProperty(PropertyName = "showRenditionBrowseButtons")]
        public bool ShowRenditionBrowseButtons { get; set; }

        /// <summary>
        /// Gets or sets the ShowMailButtons
        /// </summary>
        [JsonProperty(PropertyName = "showMailButtons")]
        public bool ShowMailButtons { get; set; }

        /// <summary>
        /// Gets or sets the MostRecentNotesFirst
        /// </summary>
        [JsonProperty(PropertyName = "mostRecentNotesFirst")]
        public bool MostRecentNotesFirst { get; set; }

        /// <summary>
        /// Gets or sets the ConvertImageToJpgOnTheFly
        /// </summary>
        [JsonProperty(PropertyName = "convertImageToJpgOnTheFly")]
        public bool ConvertImageToJpgOnTheFly { get; set; }

        /// <summary>
        /// Gets or sets the ConvertImageToPdfOnTheFly
        /// </summary>
        [JsonProperty(PropertyName = "convertImageToPdfOnTheFly")]
        public bool ConvertImageToPdfOnTheFly { get; set; }

        /// <summary>
        /// Gets or sets the ExtensionsConfig
        /// </summary>
        [JsonProperty(PropertyName = "extensionsConfig")]
        public IList<MDatabaseViewerExtensionsOptions> ExtensionsConfig { get; set; } = new List<MDatabaseViewerExtensionsOptions>();

        /// <summary>
        /// Gets or sets the RelativeScriptPath
        /// </summary>
        [JsonProperty(PropertyName = "relativeScriptPath")]
        public string RelativeScriptPath { get; set; }

        /// <summary>
        /// Gets or sets the FileMaxSize
        /// </summary>
        [JsonProperty(PropertyName = "fileMaxSize")]
        public long? FileMaxSize { get; set; }

        /// <summary>
        /// Initializes the <see cref="MDatabaseViewerOptions"/>.
        /// </summary>
        public virtual void Initialize()
        {
            // Resets the flags and FileMaxSize only. ExtensionsConfig, the license, the viewer and
            // the script path keep their values.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initializes specific fields of the message to default values.
        /// </summary>
        private void InitializeSpecificFields()
        {
            // Browsing buttons default to hidden and mail buttons to shown. Both image conversions
            // default to on.
            ShowDocumentBrowseButtons = false;
            ShowPageBrowseButtons = false;
            ShowVersionBrowseButtons = false;
            ShowRenditionBrowseButtons = false;
            ShowMailButtons = true;
            MostRecentNotesFirst = false;
            ConvertImageToJpgOnTheFly = true;
            ConvertImageToPdfOnTheFly = true;
            // 104857600 = 100 * 1024 * 1024, which is 100 MiB when the value is read as bytes.
            FileMaxSize = 104857600;
        }
    }
}
