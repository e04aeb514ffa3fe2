namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate mobile capture upload status.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EMobileCaptureUploadStatus
    {
        #region Cases

        /// <summary>
        /// The uploaded option.
        /// </summary>
        [EnumMember(Value = "UPLOADED")]
        Uploaded,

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
        /// The error option.
        /// </summary>
        [EnumMember(Value = "ERROR")]
        Error

        #endregion
    }
}
