/*
 * Workflow notification modes (none, immediate or delayed), exchanged in JSON as one-letter codes.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// The converter maps each member to its EnumMember letter, so JSON holds "N", "I" or "D".
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EWorkflowNotificationMode
    {
        /// <summary>
        /// None
        /// </summary>
        [EnumMember(Value = "N")]
        None,

        /// <summary>
        /// Immediate
        /// </summary>
        [EnumMember(Value = "I")]
        Immediate,

        /// <summary>
        /// Delayed
        /// </summary>
        [EnumMember(Value = "D")]
        Delayed,
    }
}
