using System.Threading.Tasks;

namespace LanvaLio.Enums
{
    #pragma warning disable 1591
    #pragma warning disable 1572
    #pragma warning disable 1574
    #pragma warning disable 1573
    // LanvaLio Enums

    /// <summary>
    /// Workflow Summary Type
    /// </summary>

[Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum EWorkflowSummaryType
    {
        /// <summary>
        /// Executions
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "WORKFLOW")]
        Workflow = 0,

        /// <summary>
        /// Task
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "TASK")]
        Task = 1,

        /// <summary>
        /// Taskstatus
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "TASKSTATUS")]
        Taskstatus = 2,
    }
}
