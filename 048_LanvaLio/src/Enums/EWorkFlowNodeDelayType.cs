/*
 * Names the kinds of delay a workflow node may use.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// StringEnumConverter reads and writes the EnumMember strings below instead of numbers.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EWorkFlowNodeDelayType
    {
        [EnumMember(Value = "DURATION")]
        Duration,

        [EnumMember(Value = "FIELD")]
        Field,

        [EnumMember(Value = "NONE")]
        None
    }
}
