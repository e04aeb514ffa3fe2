using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// Defines signature level for a signature profile
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ESignatureLevel
    {
        /// <summary>
        /// Baseline B
        /// </summary>
        [EnumMember(Value = "BB")]
        BaselineB,

        /// <summary>
        /// Baseline T
        /// </summary>
        [EnumMember(Value = "BT")]
        BaselineT,

        /// <summary>
        /// LT
        /// </summary>
        [EnumMember(Value = "LT")]
        Lt,

        /// <summary>
        /// LTA
        /// </summary>
        [EnumMember(Value = "LTA")]
        Lta,
    }
}
