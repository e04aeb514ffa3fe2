namespace LanvaLio.Messages
{
    using System;
    using Newtonsoft.Json;

    /// <summary>
    /// Representation of DatabaseWelcomePageMyWorkspaceConfiguration message.
    /// </summary>
    [Serializable]
    public class MDatabaseWelcomePageMyWorkspaceConfiguration : IMessage
    {
        /// <summary>
        /// Creates a new instance of the <see cref="MDatabaseWelcomePageMyWorkspaceConfiguration"/> class.
        /// </summary>
        public MDatabaseWelcomePageMyWorkspaceConfiguration()
        {
            // All thirteen entries start visible.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Creates a new instance of the <see cref="MDatabaseWelcomePageMyWorkspaceConfiguration"/> class as a copy of an existing one.
        /// </summary>
        public MDatabaseWelcomePageMyWorkspaceConfiguration(MDatabaseWelcomePageMyWorkspaceConfiguration toCopy)
        {
            // All thirteen flags are copied by value. A null toCopy throws NullReferenceException.
            HideCreatePersonalObject = toCopy.HideCreatePersonalObject;
            HideCreateAutoClassifiedObject = toCopy.HideCreateAutoClassifiedObject;
            HideMultiupload = toCopy.HideMultiupload;
            HideClipboard = toCopy.HideClipboard;
            HideReservedObject = toCopy.HideReservedObject;
            HideNotification = toCopy.HideNotification;
            HideRecentDocument = toCopy.HideRecentDocument;
            HideUnreadObject = toCopy.HideUnreadObject;
            HideHomeDirectory = toCopy.HideHomeDirectory;
            HideDelegation = toCopy.HideDelegation;
            HideFavorite = toCopy.HideFavorite;
            HidePreference = toCopy.HidePreference;
            HideWasteBin = toCopy.HideWasteBin;
        }

        /// <summary>
        /// Gets or sets the HideCreatePersonalObject
        /// </summary>
        [JsonProperty(PropertyName = "hideCreatePersonalObject")]
        public bool HideCreatePersonalObject { get; set; }

        /// <summary>
        /// Gets or sets the HideCreateAutoClassifiedObject
        /// </summary>
        [JsonProperty(PropertyName = "hideCreateAutoClassifiedObject")]
        public bool HideCreateAutoClassifiedObject { get; set; }

        /// <summary>
        /// Gets or sets the HideMultiupload
        /// </summary>
        [JsonProperty(PropertyName = "hideMultiupload")]
        public bool HideMultiupload { get; set; }

        /// <summary>
        /// Gets or sets the HideClipboard
        /// </summary>
        [JsonProperty(PropertyName = "hideClipboard")]
        public bool HideClipboard { get; set; }

        /// <summary>
        /// Gets or sets the HideReservedObject
        /// </summary>
        [JsonProperty(PropertyName = "hideReservedObject")]
        public bool HideReservedObject { get; set; }

        /// <summary>
        /// Gets or sets the HideNotification
        /// </summary>
        [JsonProperty(PropertyName = "hideNotification")]
        public bool HideNotification { get; set; }

        /// <summary>
        /// Gets or sets the HideRecentDocument
        /// </summary>
        [JsonProperty(PropertyName = "hideRecentDocument")]
        public bool HideRecentDocument { get; set; }

        /// <summary>
        /// Gets or sets the HideUnreadObject
        /// </summary>
        [JsonProperty(PropertyName = "hideUnreadObject")]
        public bool HideUnreadObject { get; set; }

        /// <summary>
        /// Gets or sets the HideHomeDirectory
        /// </summary>
        [JsonProperty(PropertyName = "hideHomeDirectory")]
        public bool HideHomeDirectory { get; set; }

        /// <summary>
        /// Gets or sets the HideDelegation
        /// </summary>
        [JsonProperty(PropertyName = "hideDelegation")]
        public bool HideDelegation { get; set; }

        /// <summary>
        /// Gets or sets the HideFavorite
        /// </summary>
        [JsonProperty(PropertyName = "hideFavorite")]
        public bool HideFavorite { get; set; }

        /// <summary>
        /// Gets or sets the HidePreference
        /// </summary>
        [JsonProperty(PropertyName = "hidePreference")]
        public bool HidePreference { get; set; }

        /// <summary>
        /// Gets or sets the HideWasteBin
        /// </summary>
        [JsonProperty(PropertyName = "hideWasteBin")]
        public bool HideWasteBin { get; set; }

        /// <summary>
        /// Initializes the <see cref="MDatabaseWelcomePageMyWorkspaceConfiguration"/>.
        /// </summary>
        public virtual void Initialize()
        {
            // Resets all thirteen flags to false.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initializes specific fields of the message to default values.
        /// </summary>
        private void InitializeSpecificFields()
        {
            // Each is set explicitly so Initialize restores a visible state after any change.
            HideCreatePersonalObject = false;
            HideCreateAutoClassifiedObject = false;
            HideMultiupload = false;
            HideClipboard = false;
            HideReservedObject = false;
            HideNotification = false;
            HideRecentDocument = false;
            HideUnreadObject = false;
            HideHomeDirectory = false;
            HideDelegation = false;
            HideFavorite = false;
            HidePreference = false;
            HideWasteBin = false;
        }
    }
}
