namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate import document discovery modes.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EImportDocumentSearchMode
    {
        /// <summary>
        /// All documents within a batch are contained in a single file.
        /// </summary>
        [EnumMember(Value = "SAM")]
        ContainedInBatchFile,

        /// <summary>
        /// One file per batch contains all the batch documents.
        /// </summary>
        [EnumMember(Value = "ONE")]
        OneFileForAllDocuments,

        /// <summary>
        /// One file per document.
        /// </summary>
        [EnumMember(Value = "MUL")]
        OneFilePerDocument
    }
}
