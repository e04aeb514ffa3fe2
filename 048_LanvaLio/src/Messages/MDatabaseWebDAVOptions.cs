namespace LanvaLio.Messages
{
    using System;
    using Newtonsoft.Json;

    /// <summary>
    /// Representation of DatabaseWebDAVOptions message.
    /// </summary>
    [Serializable]
    public class MDatabaseWebDAVOptions : IMessage
    {
        /// <summary>
        /// Creates a new instance of the <see cref="MDatabaseWebDAVOptions"/> class.
        /// </summary>
        public MDatabaseWebDAVOptions()
        {
            // Enabled defaults to false. Host stays null.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Creates a new instance of the <see cref="MDatabaseWebDAVOptions"/> class as a copy of an existing one.
        /// </summary>
        public MDatabaseWebDAVOptions(MDatabaseWebDAVOptions toCopy)
        {
            // A null toCopy throws NullReferenceException.
            Enabled = toCopy.Enabled;
            Host = toCopy.Host;
        }

        /// <summary>
        /// Gets or sets the Enabled
        /// </summary>
        [JsonProperty(PropertyName = "enabled")]
        public bool Enabled { get; set; }

        /// <summary>
        /// Gets or sets the Host
        /// </summary>
        [JsonProperty(PropertyName = "host")]
        public string Host { get; set; }

        /// <summary>
        /// Initializes the <see cref="MDatabaseWebDAVOptions"/>.
        /// </summary>
        public virtual void Initialize()
        {
            // Resets Enabled to false but keeps Host.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initializes specific fields of the message to default values.
        /// </summary>
        private void InitializeSpecificFields()
        {
            Enabled = false;
        }
    }
}
