using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// Defines the priority of a tasj.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ETaskPriority
    {
        /// <summary>
        /// Very low prority
        /// </summary>
        [EnumMember(Value = "-2")]
        VeryLow,

        /// <summary>
        /// Low prority
        /// </summary>
        [EnumMember(Value = "-1")]
        Low,

        /// <summary>
        /// Normal prority
        /// </summary>
        [EnumMember(Value = "0")]
        Normal,

        /// <summary>
        /// High prority
        /// </summary>
        [EnumMember(Value = "1")]
        High,

        /// <summary>
        /// Very high prority
        /// </summary>
        [EnumMember(Value = "2")]
        VeryHigh,
    }
}
