using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// Possible types for user keys.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EUserKeyType
    {
        /// <summary>
        /// Value is a boolean
        /// </summary>
        [EnumMember(Value = "BOOL")]
        Boolean,

        /// <summary>
        /// Value is an integer
        /// </summary>
        [EnumMember(Value = "INT")]
        Integer,

        /// <summary>
        /// Value is a string
        /// </summary>
        [EnumMember(Value = "STRING")]
        String,
    }
}
