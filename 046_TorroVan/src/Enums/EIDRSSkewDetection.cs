namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate options for skew detection mode.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EIDRSSkewDetection
    {
        /// <summary>
        /// Never enable skew detection.
        /// </summary>
        [EnumMember(Value = "0")]
        Never,

        /// <summary>
        /// Enable skew detection if the page content is classified as text.
        /// </summary>
        [EnumMember(Value = "1")]
        IfText,

        /// <summary>
        /// Always enable skew detection.
        /// </summary>
        [EnumMember(Value = "2")]
        Always
    }
}
