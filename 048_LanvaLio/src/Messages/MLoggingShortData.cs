namespace LanvaLio.Messages
{
    using LanvaLio.Enums;
    using System;



    /// <summary>
    /// Summary of a log entry without its detail text. MLoggingData extends it.
    /// </summary>
    [Serializable]
    public class MLoggingShortData : IMessage
    {
        /// <summary>
        /// The default constructor
        /// </summary>
        public MLoggingShortData()
        {
            // No fields are set here. Reference fields start null and Id starts at zero.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor. Creates a new MLoggingShortData exactly like the original one.
        /// </summary>
        /// <param name="toCopy">
        /// The original MLoggingShortData instance to copy
        /// </param>
        public MLoggingShortData(MLoggingShortData toCopy)
        {
            // Id, EventType and Date are value types and copy directly. The MCode fields below are
            // rebuilt so they are not shared.
            this.Id = toCopy.Id;
            this.EventType = toCopy.EventType;
            // Rebuilt through the runtime type's constructor so a subclass of MCode survives the
            // copy. Null stays null.
            this.User = (toCopy.User == null ? null : (MCode)Activator.CreateInstance(toCopy.User.GetType(), toCopy.User));
            this.OnBehalfOf = (toCopy.OnBehalfOf == null ? null : (MCode)Activator.CreateInstance(toCopy.OnBehalfOf.GetType(), toCopy.OnBehalfOf));
            // The stored value is copied as is. Its DateTimeKind is not changed here, though the
            // value is documented as UTC.
            this.Date = toCopy.Date;
            this.ServiceName = toCopy.ServiceName;
            this.MethodName = toCopy.MethodName;
            this.ObjectCode = (toCopy.ObjectCode == null ? null : (MCode)Activator.CreateInstance(toCopy.ObjectCode.GetType(), toCopy.ObjectCode));
        }

        /// <summary>
        /// The key of the entry
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "id")]
        public Int64 Id { get; set; }

        /// <summary>
        /// Enum indicating if the event is a change operation or not
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "eventType")]
        public ELoggingEventType EventType { get; set; }

        /// <summary>
        /// The user that triggered the operation
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "user")]
        public MCode User { get; set; }

        /// <summary>
        /// The user that container-Login was called for
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "onBehalfOf")]
        public MCode OnBehalfOf { get; set; }

        /// <summary>
        /// The date of the operation in UTC
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "date")]
        public DateTime Date { get; set; }

        /// <summary>
        /// The service name
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "serviceName")]
        public String ServiceName { get; set; }

        /// <summary>
        /// The method name
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "methodName")]
        public String MethodName { get; set; }

        /// <summary>
        /// The object being operated upon. E.g., the object code of the object that suffered a change
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "objectCode")]
        public MCode ObjectCode { get; set; }

        /// <summary>
        /// See IMessage.Initialize
        /// </summary>
        public virtual void Initialize()
        {
            // Virtual, so MLoggingData overrides it and calls this first.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Empty for now. Initialize leaves every field unchanged.
        /// </summary>
        private void InitializeSpecificFields()
        {

        }
    }
}
