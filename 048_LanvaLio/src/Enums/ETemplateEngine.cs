using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// Identifies a template engine
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ETemplateEngine
    {
        /// <summary>
        /// FreeMarker template engine
        /// </summary>
        [EnumMember(Value = "FM")]
        FreeMarker,

        /// <summary>
        /// Star Office template engine
        /// </summary>
        [EnumMember(Value = "OO")]
        OpenOffice
    }
}
