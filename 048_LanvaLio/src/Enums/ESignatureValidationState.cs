using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// Defines global valiation request state code
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ESignatureValidationState
    {
        /// <summary>
        /// Valid
        /// </summary>
        [EnumMember(Value = "V")]
        Valid,

        /// <summary>
        /// Invalid
        /// </summary>
        [EnumMember(Value = "I")]
        Invalid,

        /// <summary>
        /// Indeterminate
        /// </summary>
        [EnumMember(Value = "U")]
        Indeterminate,
    }
}
