using System.Threading.Tasks;

namespace LanvaLio.Enums
{
    #pragma warning disable 1591
    #pragma warning disable 1572
    #pragma warning disable 1574
    #pragma warning disable 1573
    // LanvaLio Enums

    /// <summary>
    /// Task Notification Types
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum EWorkflowTaskNotificationType
    {
        /// <summary>
        /// New assigned Task
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "C")]
        Created = 0,

        /// <summary>
        /// Accepted by User
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "A")]
        Accepted = 1,

        /// <summary>
        /// Canceled by Administrator
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "X")]
        Canceled = 2,

        /// <summary>
        /// Completed by User
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "F")]
        Completed = 3,
    }
}
