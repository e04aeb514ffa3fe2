using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// Mode before creating a link to an object in the workflow
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EWorkflowObjectLinkMode
    {
        /// <summary>
        /// New link is always created
        /// </summary>
        [EnumMember(Value = "A")]
        Always,

        /// <summary>
        /// Activate the link if already exists
        /// </summary>
        [EnumMember(Value = "C")]
        Active,

        /// <summary>
        /// Create anyway it but be unique
        /// </summary>
        [EnumMember(Value = "U")]
        Unique,
    }
}
