namespace LanvaLio.Messages
{
    using System;
    using Newtonsoft.Json;

    /// <summary>
    /// Representation of DatabaseStartupPageOptions message.
    /// </summary>
    [Serializable]
    public class MDatabaseStartupPageOptions : IMessage
    {
        /// <summary>
        /// Creates a new instance of the <see cref="MDatabaseStartupPageOptions"/> class.
        /// </summary>
        public MDatabaseStartupPageOptions()
        {
            // No fields have defaults, so every property of a new instance is null.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Creates a new instance of the <see cref="MDatabaseStartupPageOptions"/> class as a copy of an existing one.
        /// </summary>
        public MDatabaseStartupPageOptions(MDatabaseStartupPageOptions toCopy)
        {
            // All three are copied as they are. Strings are immutable, so the copy shares nothing
            // that can change.
            PageComputation = toCopy.PageComputation;
            Script = toCopy.Script;
            StartupPage = toCopy.StartupPage;
        }

        /// <summary>
        /// Gets or sets the PageComputation
        /// </summary>
        [JsonProperty(PropertyName = "pageComputation")]
        public Enums.EStartupPageComputation? PageComputation { get; set; }

        /// <summary>
        /// Gets or sets the Script
        /// </summary>
        [JsonProperty(PropertyName = "script")]
        public string Script { get; set; }

        /// <summary>
        /// Gets or sets the StartupPage
        /// </summary>
        [JsonProperty(PropertyName = "startupPage")]
        public string StartupPage { get; set; }

        /// <summary>
        /// Initializes the <see cref="MDatabaseStartupPageOptions"/>.
        /// </summary>
        public virtual void Initialize()
        {
            // Initialize does not clear PageComputation, Script or StartupPage, because no
            // defaults are set.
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
