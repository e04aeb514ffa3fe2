namespace LanvaLio.Messages
{
    using System;
    using Newtonsoft.Json;

    /// <summary>
    /// Representation of DatabaseWelcomePageSearchesConfiguration message.
    /// </summary>
    [Serializable]
    public class MDatabaseWelcomePageSearchesConfiguration : IMessage
    {
        /// <summary>
        /// Creates a new instance of the <see cref="MDatabaseWelcomePageSearchesConfiguration"/> class.
        /// </summary>
        public MDatabaseWelcomePageSearchesConfiguration()
        {
            // All five search entries start visible.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Creates a new instance of the <see cref="MDatabaseWelcomePageSearchesConfiguration"/> class as a copy of an existing one.
        /// </summary>
        public MDatabaseWelcomePageSearchesConfiguration(MDatabaseWelcomePageSearchesConfiguration toCopy)
        {
            // Copied by value. A null toCopy throws NullReferenceException.
            HidePersonalSearchesEntry = toCopy.HidePersonalSearchesEntry;
            HidePredefinedSearchesEntry = toCopy.HidePredefinedSearchesEntry;
            HideFullTextSearchEntry = toCopy.HideFullTextSearchEntry;
            HideSearchOnLabelEntry = toCopy.HideSearchOnLabelEntry;
            HideQuickSearchEntry = toCopy.HideQuickSearchEntry;
        }

        /// <summary>
        /// Gets or sets the HidePersonalSearchesEntry
        /// </summary>
        [JsonProperty(PropertyName = "hidePersonalSearchesEntry")]
        public bool HidePersonalSearchesEntry { get; set; }

        /// <summary>
        /// Gets or sets the HidePredefinedSearchesEntry
        /// </summary>
        [JsonProperty(PropertyName = "hidePredefinedSearchesEntry")]
        public bool HidePredefinedSearchesEntry { get; set; }

        /// <summary>
        /// Gets or sets the HideFullTextSearchEntry
        /// </summary>
        [JsonProperty(PropertyName = "hideFullTextSearchEntry")]
        public bool HideFullTextSearchEntry { get; set; }

        /// <summary>
        /// Gets or sets the HideSearchOnLabelEntry
        /// </summary>
        [JsonProperty(PropertyName = "hideSearchOnLabelEntry")]
        public bool HideSearchOnLabelEntry { get; set; }

        /// <summary>
        /// Gets or sets the HideQuickSearchEntry
        /// </summary>
        [JsonProperty(PropertyName = "hideQuickSearchEntry")]
        public bool HideQuickSearchEntry { get; set; }

        /// <summary>
        /// Initializes the <see cref="MDatabaseWelcomePageSearchesConfiguration"/>.
        /// </summary>
        public virtual void Initialize()
        {
            // Resets the five entry flags to false.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initializes specific fields of the message to default values.
        /// </summary>
        private void InitializeSpecificFields()
        {
            // Explicit false for each, so a reset undoes earlier changes.
            HidePersonalSearchesEntry = false;
            HidePredefinedSearchesEntry = false;
            HideFullTextSearchEntry = false;
            HideSearchOnLabelEntry = false;
            HideQuickSearchEntry = false;
        }
    }
}
