namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate import batch discovery modes.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EImportBatchSearchMode
    {
        /// <summary>
        /// Each subdirectory represents a batch.
        /// </summary>
        [EnumMember(Value = "SUB")]
        Subdirectory,

        /// <summary>
        /// Every file inside a subdirectory represents a batch.
        /// </summary>
        [EnumMember(Value = "FIS")]
        FileInsideSubdirectory,

        /// <summary>
        /// Each file inside the root directory represents a batch.
        /// </summary>
        [EnumMember(Value = "FIR")]
        FileInRoot
    }
}
