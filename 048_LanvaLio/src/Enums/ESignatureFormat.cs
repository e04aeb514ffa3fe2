using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// Defines signature format for a signature profile
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ESignatureFormat
    {
        /// <summary>
        /// XML format
        /// </summary>
        [EnumMember(Value = "X")]
        Xades,

        /// <summary>
        /// PDF format
        /// </summary>
        [EnumMember(Value = "P")]
        Pades,
    }
}
