using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// Defines the mode of distibution of the task.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ETaskDistributionMode
    {
        /// <summary>
        /// Task is not linked to a particular user and is available to be registered by any user
        /// </summary>
        [EnumMember(Value = "FR")]
        Free,

        /// <summary>
        /// Task is mandatorily linked to a particular user
        /// </summary>
        [EnumMember(Value = "UM")]
        UserMandatory,

        /// <summary>
        /// Task cannot be linked to a particular user
        /// </summary>
        [EnumMember(Value = "UF")]
        UserForbidden,
    }
}
