using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// Defines the event of a task notification.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ETaskNotificationType
    {
        /// <summary>
        /// Count of tasks in the user inbox reaches 0. Not implemented
        /// </summary>
        [EnumMember(Value = "I")]
        Inbox,

        /// <summary>
        /// Count of tasks in the user inbox reaches notification level 1. Not implemented
        /// </summary>
        [EnumMember(Value = "L")]
        Limit1,

        /// <summary>
        /// Count of tasks in the user inbox reaches notification level 2.  Not implemented
        /// </summary>
        [EnumMember(Value = "S")]
        Limit2,

        /// <summary>
        /// Task has been rejected
        /// </summary>
        [EnumMember(Value = "R")]
        Reject,

        /// <summary>
        /// Task has been recalled
        /// </summary>
        [EnumMember(Value = "A")]
        Recall,

        /// <summary>
        /// Task is finished (all itemtask are finished).  Not implemented
        /// </summary>
        [EnumMember(Value = "F")]
        Finish,
    }
}
