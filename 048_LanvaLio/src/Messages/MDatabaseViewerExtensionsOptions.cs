namespace LanvaLio.Messages
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// Representation of DatabaseViewerExtensionsOptions message.
    /// </summary>
    [Serializable]
    public class MDatabaseViewerExtensionsOptions : IMessage
    {
        /// <summary>
        /// Creates a new instance of the <see cref="MDatabaseViewerExtensionsOptions"/> class.
        /// </summary>
        public MDatabaseViewerExtensionsOptions()
        {
            // Extensions is already an empty list from its property initializer. ViewerName stays
            // null.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Creates a new instance of the <see cref="MDatabaseViewerExtensionsOptions"/> class as a copy of an existing one.
        /// </summary>
        public MDatabaseViewerExtensionsOptions(MDatabaseViewerExtensionsOptions toCopy)
        {
            // A null toCopy throws NullReferenceException.
            ViewerName = toCopy.ViewerName;
            // The copy gets a new list, so adding or removing items does not affect the source. A
            // null Extensions on the source makes the List constructor throw
            // ArgumentNullException.
            Extensions = new List<string>(toCopy.Extensions);
        }

        /// <summary>
        /// Gets or sets the Extensions
        /// </summary>
        [JsonProperty(PropertyName = "extensions")]
        public IList<string> Extensions { get; set; } = new List<string>();

        /// <summary>
        /// Gets or sets the ViewerName
        /// </summary>
        [JsonProperty(PropertyName = "viewerName")]
        public string ViewerName { get; set; }

        /// <summary>
        /// Initializes the <see cref="MDatabaseViewerExtensionsOptions"/>.
        /// </summary>
        public virtual void Initialize()
        {
            // Initialize does not empty Extensions or clear ViewerName.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initializes specific fields of the message to default values.
        /// </summary>
        private void InitializeSpecificFields()
        {
        }
    }
}
