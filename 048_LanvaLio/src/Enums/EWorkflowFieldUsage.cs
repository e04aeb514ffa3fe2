using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// Workflow action kind on a node, to specify how documents indexes must be managed
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EWorkflowFieldUsage
    {
        /// <summary>
        /// Indexes must be readonly, no indexes can be considered as mandatory
        /// </summary>
        [EnumMember(Value = "RO")]
        ReadOnly,

        /// <summary>
        /// Indexes can be modified, no indexes can be considered as mandatory
        /// </summary>
        [EnumMember(Value = "OP")]
        Optional,

        /// <summary>
        /// Indexes must be entered mandatorily
        /// </summary>
        [EnumMember(Value = "MD")]
        Mandatory,
    }
}
