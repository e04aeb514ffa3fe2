using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// Possible textblock type, which determine its style in screen.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ETextBlockAlertType
    {
        /// <summary>
        /// A textblock with color dark.
        /// </summary>
        [EnumMember(Value = "D")]
        Dark,

        /// <summary>
        /// A textblock with color info (typically light blue).
        /// </summary>
        [EnumMember(Value = "I")]
        Info,

        /// <summary>
        /// A textblock with color error (typically pale red)
        /// </summary>
        [EnumMember(Value = "E")]
        Error,

        /// <summary>
        /// A textblock with color light (typically pale yellow)
        /// </summary>
        [EnumMember(Value = "L")]
        Light,

        /// <summary>
        /// A textblock with color primary
        /// </summary>
        [EnumMember(Value = "P")]
        Primary,

        /// <summary>
        /// A textblock with color secondary
        /// </summary>
        [EnumMember(Value = "C")]
        Secondary,

        /// <summary>
        /// A textblock with color success (typically pale green)
        /// </summary>
        [EnumMember(Value = "S")]
        Success,

        /// <summary>
        /// A textblock with color warning (typically pale orange)
        /// </summary>
        [EnumMember(Value = "W")]
        Warning,
    }
}
