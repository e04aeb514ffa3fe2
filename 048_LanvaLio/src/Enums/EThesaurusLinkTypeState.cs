using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// Link state's kind.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EThesaurusLinkTypeState
    {
        /// <summary>
        /// Active link
        /// </summary>
        [EnumMember(Value = "A")]
        Active,

        /// <summary>
        /// Inactive link
        /// </summary>
        [EnumMember(Value = "I")]
        Inactive
    }
}
