namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate target text type options.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EIDRSTextType
    {
        /// <summary>
        /// The printed text option.
        /// </summary>
        [EnumMember(Value = "0")]
        Printed,

        /// <summary>
        /// The block letters handwriting option.
        /// </summary>
        [EnumMember(Value = "1")]
        BlockLettersHandwriting,

        /// <summary>
        /// The cursive handwriting option.
        /// </summary>
        [EnumMember(Value = "2")]
        CursiveHandwriting
    }
}
