using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// Possible user license.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EUserLicenseType
    {
        /// <summary>
        /// Guarenteed full rights.
        /// </summary>
        [EnumMember(Value = "GF")]
        GuaranteedFull,

        /// <summary>
        /// Gauranteed no workflow.
        /// </summary>
        [EnumMember(Value = "GW")]
        GuaranteedNoWorkflow,

        /// <summary>
        /// Guaranteed read only.
        /// </summary>
        [EnumMember(Value = "GR")]
        GuaranteedReadOnly,

        /// <summary>
        /// Concurrent full rights.
        /// </summary>
        [EnumMember(Value = "CF")]
        ConcurrentFull,

        /// <summary>
        /// Concurrent no workflow.
        /// </summary>
        [EnumMember(Value = "CW")]
        ConcurrentNoWorkflow,

        /// <summary>
        /// Concurrent read only.
        /// </summary>
        [EnumMember(Value = "CR")]
        ConcurrentReadOnly,

        /// <summary>
        /// Technical user.
        /// </summary>
        [EnumMember(Value = "T")]
        Technical
    }
}
