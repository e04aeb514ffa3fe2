namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate micro-thesaurus states.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EMicroThesaurusState
    {
        #region Cases

        /// <summary>
        /// The active option.
        /// </summary>
        [EnumMember(Value = "A")]
        Active,

        /// <summary>
        /// The inactive option.
        /// </summary>
        [EnumMember(Value = "I")]
        Inactive

        #endregion
    }
}
