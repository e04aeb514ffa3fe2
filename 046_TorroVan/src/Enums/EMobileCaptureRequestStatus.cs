namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate mobile capture request statuses.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EMobileCaptureRequestStatus
    {
        #region Cases

        /// <summary>
        /// The created option.
        /// </summary>
        [EnumMember(Value = "CREATED")]
        Created,

        /// <summary>
        /// The sent option.
        /// </summary>
        [EnumMember(Value = "SENT")]
        Sent,

        /// <summary>
        /// The reminder sent option.
        /// </summary>
        [EnumMember(Value = "REMINDER_SENT")]
        ReminderSent,

        /// <summary>
        /// The cancelled option.
        /// </summary>
        [EnumMember(Value = "CANCELLED")]
        Cancelled,

        /// <summary>
        /// The replied option.
        /// </summary>
        [EnumMember(Value = "REPLIED")]
        Replied,

        /// <summary>
        /// The imported option.
        /// </summary>
        [EnumMember(Value = "IMPORTED")]
        Imported,

        /// <summary>
        /// The processed option.
        /// </summary>
        [EnumMember(Value = "PROCESSED")]
        Processed,

        /// <summary>
        /// The expired option.
        /// </summary>
        [EnumMember(Value = "EXPIRED")]
        Expired,

        /// <summary>
        /// The error option.
        /// </summary>
        [EnumMember(Value = "ERROR")]
        Error

        #endregion
    }
}
