namespace LanvaLio.Messages
{
    using System;


    /// <summary>
    /// A message with a single Int64 field
    /// </summary>
    [Serializable]
    public class MLong : IMessage
    {
        /// <summary>
        /// The default constructor
        /// </summary>
        public MLong()
        {
            // Value starts at zero.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor. Creates a new MLong exactly like the original one.
        /// </summary>
        /// <param name="toCopy">
        /// The original MLong instance to copy
        /// </param>
        public MLong(MLong toCopy)
        {
            // Int64 is a value type, so this is a full copy.
            this.Value = toCopy.Value;
        }

        /// <summary>
        /// The value of the message
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "value")]
        public Int64 Value { get; set; }

        /// <summary>
        /// See IMessage.Initialize
        /// </summary>
        public virtual void Initialize()
        {
            // Value is not reset to zero by Initialize.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Empty for now. Kept so every message has the same Initialize pattern.
        /// </summary>
        private void InitializeSpecificFields()
        {

        }

    }
}
