namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate options for XML shredder variable mode.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EImportXMLVariableMode
    {
        /// <summary>
        /// The string mode.
        /// </summary>
        [EnumMember(Value = "S")]
        String,

        /// <summary>
        /// The string array mode.
        /// </summary>
        [EnumMember(Value = "A")]
        StringArray
    }
}
