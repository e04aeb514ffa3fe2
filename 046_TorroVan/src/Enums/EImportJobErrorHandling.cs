namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate import job error handling modes.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EImportJobErrorHandling
    {
        /// <summary>
        /// Stop and rollback batch on error.
        /// </summary>
        [EnumMember(Value = "S")]
        StopAndRollbackBatchOnError,

        /// <summary>
        /// Continue on error.
        /// </summary>
        [EnumMember(Value = "C")]
        ContinueOnError
    }
}
