namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate index field comparison modes.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EIndexModelFieldComparisonMode
    {
        #region Cases

        /// <summary>
        /// DB default option.
        /// </summary>
        [EnumMember(Value = "DB")]
        DbDefault,

        /// <summary>
        /// Insensitive option.
        /// </summary>
        [EnumMember(Value = "CI")]
        CaseInsensitive,

        /// <summary>
        /// Insensitive option.
        /// </summary>
        [EnumMember(Value = "AI")]
        AccentInsensitive

        #endregion
    }
}
