namespace LanvaLio.Messages
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// Representation of DatabaseWelcomePageCarouselConfiguration message.
    /// </summary>
    [Serializable]
    public class MDatabaseWelcomePageCarouselConfiguration : IMessage
    {
        /// <summary>
        /// Creates a new instance of the <see cref="MDatabaseWelcomePageCarouselConfiguration"/> class.
        /// </summary>
        public MDatabaseWelcomePageCarouselConfiguration()
        {
            // Buttons starts as an empty list from its initializer, not null.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Creates a new instance of the <see cref="MDatabaseWelcomePageCarouselConfiguration"/> class as a copy of an existing one.
        /// </summary>
        public MDatabaseWelcomePageCarouselConfiguration(MDatabaseWelcomePageCarouselConfiguration toCopy)
        {
            // The copy gets its own list of the same strings. A null Buttons on the source throws
            // ArgumentNullException.
            Buttons = new List<string>(toCopy.Buttons);
        }

        /// <summary>
        /// Gets or sets the Buttons
        /// </summary>
        [JsonProperty(PropertyName = "buttons")]
        public IList<string> Buttons { get; set; } = new List<string>();

        /// <summary>
        /// Initializes the <see cref="MDatabaseWelcomePageCarouselConfiguration"/>.
        /// </summary>
        public virtual void Initialize()
        {
            // Does not empty Buttons.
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
