namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate page range options.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EIDRSPageRange
    {
        /// <summary>
        /// All page of the document.
        /// </summary>
        [EnumMember(Value = "A")]
        All,

        /// <summary>
        /// A specific page range.
        /// </summary>
        [EnumMember(Value = "S")]
        Selection
    }
}
