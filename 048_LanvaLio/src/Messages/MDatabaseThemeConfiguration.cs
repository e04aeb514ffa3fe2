namespace LanvaLio.Messages
{
    using System;
    using Newtonsoft.Json;

    /// <summary>
    /// Representation of DatabaseThemeConfiguration message.
    /// </summary>
    [Serializable]
    public class MDatabaseThemeConfiguration : IMessage
    {
        /// <summary>
        /// Creates a new instance of the <see cref="MDatabaseThemeConfiguration"/> class.
        /// </summary>
        public MDatabaseThemeConfiguration()
        {
            // No defaults, so Theme and IconSet start as null.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Creates a new instance of the <see cref="MDatabaseThemeConfiguration"/> class as a copy of an existing one.
        /// </summary>
        public MDatabaseThemeConfiguration(MDatabaseThemeConfiguration toCopy)
        {
            // Plain assignment copies both strings, which is enough because strings are immutable.
            Theme = toCopy.Theme;
            IconSet = toCopy.IconSet;
        }

        /// <summary>
        /// Gets or sets the Theme
        /// </summary>
        [JsonProperty(PropertyName = "theme")]
        public string Theme { get; set; }

        /// <summary>
        /// Gets or sets the IconSet
        /// </summary>
        [JsonProperty(PropertyName = "iconSet")]
        public string IconSet { get; set; }

        /// <summary>
        /// Initializes the <see cref="MDatabaseThemeConfiguration"/>.
        /// </summary>
        public virtual void Initialize()
        {
            // Leaves Theme and IconSet unchanged, because no defaults are set.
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
