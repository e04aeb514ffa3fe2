using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// Defines the type of the timedout on a node.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EWorkflowNodeTimeoutType
    {
        /// <summary>
        /// Timeout defined a an absolute duration.
        /// </summary>
        [EnumMember(Value = "DURATION")]
        Duration,

        /// <summary>
        /// Timeout defined by a date contained in a document index
        /// </summary>
        [EnumMember(Value = "FIELD")]
        Field,

        /// <summary>
        /// No timeout set
        /// </summary>
        [EnumMember(Value = "NONE")]
        None,
    }
}
