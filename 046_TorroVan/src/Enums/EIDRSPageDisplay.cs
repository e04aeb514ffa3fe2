namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate options for output page display.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EIDRSPageDisplay
    {
        /// <summary>
        /// The text and graphics options.
        /// </summary>
        [EnumMember(Value = "0")]
        TextAndGraphics,

        /// <summary>
        /// The text over image options.
        /// </summary>
        [EnumMember(Value = "1")]
        TextOverImage,

        /// <summary>
        /// The image over text options.
        /// </summary>
        [EnumMember(Value = "2")]
        ImageOverText,

        /// <summary>
        /// The hyper compression options.
        /// </summary>
        [EnumMember(Value = "3")]
        HyperCompression
    }
}
