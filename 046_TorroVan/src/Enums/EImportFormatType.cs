namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate import parser formats.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EImportFormatType
    {
        #region Cases

        /// <summary>
        /// The binary shredder option.
        /// </summary>
        [EnumMember(Value = "BIN")]
        Binary,

        /// <summary>
        /// The comma separated values shredder option.
        /// </summary>
        [EnumMember(Value = "CSV")]
        Csv,

        /// <summary>
        /// The XML shredder option.
        /// </summary>
        [EnumMember(Value = "XML")]
        Xml

        #endregion
    }
}
