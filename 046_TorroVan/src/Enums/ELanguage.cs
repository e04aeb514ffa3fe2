/*
 * Maps each language to a two-letter code that Newtonsoft.Json writes and reads through
 * StringEnumConverter and the EnumMember values, so JSON carries "EN" or "FR" rather than
 * integers.
 */
namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate languages.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ELanguage
    {
        #region Cases

        /// <summary>
        /// First member, so it has integer value 0 and is the default of an unset ELanguage.
        /// </summary>
        [EnumMember(Value = "EN")]
        English,

        [EnumMember(Value = "FR")]
        French,

        [EnumMember(Value = "NL")]
        Dutch,

        [EnumMember(Value = "DE")]
        German,

        [EnumMember(Value = "ES")]
        Spanish,

        [EnumMember(Value = "IT")]
        Italian,

        [EnumMember(Value = "PT")]
        Portuguese,

        [EnumMember(Value = "FI")]
        Finnish,

        [EnumMember(Value = "SV")]
        Swedish,

        [EnumMember(Value = "DA")]
        Danish,

        [EnumMember(Value = "NO")]
        Norwegian,

        [EnumMember(Value = "RU")]
        Russian,

        [EnumMember(Value = "JA")]
        Japanese,

        /// <summary>
        /// New members go after this one so that the integer values of existing members stay the
        /// same.
        /// </summary>
        [EnumMember(Value = "AR")]
        Arabic

        #endregion
    }
}
