namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate PDF password protection encryption strength options.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EPDFPasswordProtectionEncryptionStrength
    {
        #region Cases

        /// <summary>
        /// The 128 bits option.
        /// </summary>
        [EnumMember(Value = "128")]
        Bits128,

        /// <summary>
        /// The 40 bits option.
        /// </summary>
        [EnumMember(Value = "40")]
        Bits40

        #endregion
    }
}
