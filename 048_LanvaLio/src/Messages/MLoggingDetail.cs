namespace LanvaLio.Messages
{
    using LanvaLio.Serialization.JsonAttributes;
    using System;

    /// <summary>
    /// See IMessage
    /// </summary>
    [Serializable]
    [Newtonsoft.Json.JsonConverter(typeof(JsonSubtypes), "sdstype")]
    public abstract class MLoggingDetail : IMessage    
    {
        /// <summary>
        /// The default constructor
        /// </summary>
        public MLoggingDetail()
        {
            // Abstract base of the structured detail kinds. JsonSubtypes reads the "sdstype"
            // property to choose the concrete class when deserializing.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy">
        /// The original MLoggingDetail instance to copy
        /// </param>
        public MLoggingDetail(MLoggingDetail toCopy) {
        }

        /// <summary>
        /// See IMessage.SdsType
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "sdstype")]        
        public string SdsType
        {
            // Derived from the runtime class name, so the JSON discriminator always matches the
            // concrete type. Renaming a subclass changes its wire value and breaks reading older
            // payloads.
            get { return this.GetType().Name; }
        }

        /// <summary>
        /// See IMessage.Initialize
        /// </summary>
        public virtual void Initialize()
        {
            // Virtual, so subclasses override it and call base.Initialize first.
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {

        }
    }
}
