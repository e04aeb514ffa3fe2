namespace LanvaLio.Messages
{
    using System;
    using Newtonsoft.Json;

    /// <summary>
    /// Representation of DatabaseScanOptions message.
    /// </summary>
    [Serializable]
    public class MDatabaseScanOptions : IMessage
    {
        /// <summary>
        /// Creates a new instance of the <see cref="MDatabaseScanOptions"/> class.
        /// </summary>
        public MDatabaseScanOptions()
        {
            // Port defaults to 9009 for a new instance. The copy constructor skips this and takes
            // the source value, null included.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Creates a new instance of the <see cref="MDatabaseScanOptions"/> class as a copy of an existing one.
        /// </summary>
        public MDatabaseScanOptions(MDatabaseScanOptions toCopy)
        {
            // A null toCopy throws NullReferenceException.
            Port = toCopy.Port;
        }

        /// <summary>
        /// Gets or sets the Port
        /// </summary>
        [JsonProperty(PropertyName = "port")]
        public int? Port { get; set; }

        /// <summary>
        /// Initializes the <see cref="MDatabaseScanOptions"/>.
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
            // Same value as the DesktopClientPort default in MDatabaseScanAppletOptions.
            Port = 9009;
        }
    }
}
