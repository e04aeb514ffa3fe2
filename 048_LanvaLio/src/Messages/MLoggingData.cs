namespace LanvaLio.Messages
{
    using System;

    /// <summary>
    /// A log entry: the summary fields from MLoggingShortData plus a free-text Detail and an
    /// optional structured form of the same event.
    /// </summary>
    [Serializable]
    public class MLoggingData : MLoggingShortData
    {
        /// <summary>
        /// The default constructor
        /// </summary>
        public MLoggingData()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor. Creates a new MLoggingData exactly like the original one.
        /// </summary>
        /// <param name="toCopy">
        /// The original MLoggingData instance to copy
        /// </param>
        public MLoggingData(MLoggingData toCopy) :
                 base(toCopy)
        {
            this.Detail = toCopy.Detail;
            // Activator uses the runtime type, so a subclass of MLoggingDetails is rebuilt as that
            // subclass through its copy constructor. That type must have a public constructor
            // taking one instance of its own kind, or the call throws. Null stays null.
            this.StructuredDetails = (toCopy.StructuredDetails == null ? null : (MLoggingDetails)Activator.CreateInstance(toCopy.StructuredDetails.GetType(), toCopy.StructuredDetails));
        }

        /// <summary>
        /// The description of the event. For compatibility purposes, it is how the former detail string was stored. If StructuredDetails is set, Detail must be an automatically generated 
        /// summary of the more detailed info contained in StructuredDetails
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "detail")]
        public string Detail { get; set; }

        /// <summary>
        /// A structured reprensentation of the event details
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "structuredDetails")]        
        public MLoggingDetails StructuredDetails { get; set; }

        /// <summary>
        /// See IMessage.Initialize
        /// </summary>
        public override void Initialize()
        {
            // Only the base fields are reset. This class has no fields of its own to reset.
            base.Initialize();
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
