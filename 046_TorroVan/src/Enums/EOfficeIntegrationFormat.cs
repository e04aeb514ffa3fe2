namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate OfficeIntegration format options.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EOfficeIntegrationFormat
    {
        #region Cases

        /// <summary>
        /// The Always option.
        /// </summary>
        [EnumMember(Value = "A")]
        Always,

        /// <summary>
        /// The Msg option.
        /// </summary>
        [EnumMember(Value = "M")]
        Msg,

        /// <summary>
        /// The Eml option.
        /// </summary>
        [EnumMember(Value = "E")]
        Eml,

        /// <summary>
        /// The Body option.
        /// </summary>
        [EnumMember(Value = "B")]
        Body,

        /// <summary>
        /// The Split option.
        /// </summary>
        [EnumMember(Value = "S")]
        Split

        #endregion
    }
}
