using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// Possible type of computation of a space startup page.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EStartupPageComputation
    {
        /// <summary>
        /// Bechavior is disabled (startup page feature is not configured)
        /// </summary>
        [EnumMember(Value = "D")]
        Disabled,

        /// <summary>
        /// Behapvior is defined by a constant : if source is "", then main page is displayed (i.e. the one with the favorites documents) Otherwise source is considered as a document hyperlink ([scheme]://[id] or [viewname]://[id]) directly send after a successfull login.
        /// </summary>
        [EnumMember(Value = "C")]
        Constant,

        /// <summary>
        /// Behavior is defined by evaluation of a javascript expression
        /// </summary>
        [EnumMember(Value = "S")]
        Script
    }
}
