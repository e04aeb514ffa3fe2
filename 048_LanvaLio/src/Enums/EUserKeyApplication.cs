using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// Possible applications for user keys
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EUserKeyApplication
    {
        /// <summary>
        /// User keys are used by web clients applications
        /// </summary>
        [EnumMember(Value = "WEBAPPS")]
        Webapps,

        /// <summary>
        /// User keys are used by add-in applications. The JSON carries only "ADDINS", never the
        /// member name.
        /// </summary>
        [EnumMember(Value = "ADDINS")]
        Addins,
    }
}
