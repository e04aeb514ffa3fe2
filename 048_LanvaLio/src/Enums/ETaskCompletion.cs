using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// Defines the completion rate of a task.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ETaskCompletion
    {
        /// <summary>
        /// 0% of completion
        /// </summary>
        [EnumMember(Value = "0")]
        Percent0,

        /// <summary>
        /// 25% of completion
        /// </summary>
        [EnumMember(Value = "25")]
        Percent25,

        /// <summary>
        /// 50% of completion
        /// </summary>
        [EnumMember(Value = "50")]
        Percent50,

        /// <summary>
        /// 75% of completion
        /// </summary>
        [EnumMember(Value = "75")]
        Percent75,

        /// <summary>
        /// 100% of completion
        /// </summary>
        [EnumMember(Value = "100")]
        Percent100,
    }
}
