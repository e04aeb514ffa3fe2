namespace LanvaLio.Messages
{
    using System;
    using Newtonsoft.Json;

    /// <summary>
    /// Representation of DatabaseSignatureOptions message.
    /// </summary>
    [Serializable]
    public class MDatabaseSignatureOptions : IMessage
    {
        /// <summary>
        /// Creates a new instance of the <see cref="MDatabaseSignatureOptions"/> class.
        /// </summary>
        public MDatabaseSignatureOptions()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Creates a new instance of the <see cref="MDatabaseSignatureOptions"/> class as a copy of an existing one.
        /// </summary>
        public MDatabaseSignatureOptions(MDatabaseSignatureOptions toCopy)
        {
            // Creates the copy through the runtime type of Provider, so a subclass stays that
            // subclass. That type needs a public constructor taking one instance of itself, or
            // Activator throws. A null Provider stays null.
            Provider = toCopy.Provider != null ? (MCode)Activator.CreateInstance(toCopy.Provider.GetType(), new object[] { toCopy.Provider }) : null;
        }

        /// <summary>
        /// Gets or sets the Provider
        /// </summary>
        [JsonProperty(PropertyName = "provider")]
        public MCode Provider { get; set; }

        /// <summary>
        /// Initializes the <see cref="MDatabaseSignatureOptions"/>.
        /// </summary>
        public virtual void Initialize()
        {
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
