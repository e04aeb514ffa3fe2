using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// Specifies the direction of a sort
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ESortDirection
    {
        /// <summary>
        /// Perform an ascending order
        /// </summary>
        [EnumMember(Value = "A")]
        Ascending,

        /// <summary>
        /// Perform a descending order
        /// </summary>
        [EnumMember(Value = "D")]
        Descending,
    }
}
