namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate options for page content analysis sensitivity.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EIDRSTextDetectionSensitivity
    {
        #region Cases

        /// <summary>
        /// The maximum text mode.
        /// </summary>
        [EnumMember(Value = "0")]
        MaximumText,

        /// <summary>
        /// The favor text over layout mode.
        /// </summary>
        [EnumMember(Value = "1")]
        FavorTextOverLayout,

        /// <summary>
        /// The balanced mode.
        /// </summary>
        [EnumMember(Value = "2")]
        Balanced,

        /// <summary>
        /// The favor layout over text mode.
        /// </summary>
        [EnumMember(Value = "3")]
        FavorLayoutOverText,

        /// <summary>
        /// The maximum layout mode.
        /// </summary>
        [EnumMember(Value = "4")]
        MaximumLayout

        #endregion
    }
}
