using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// Link type's kind.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EThesaurusLinkTypeKind
    {
        /// <summary>
        /// Hierarchical link
        /// </summary>
        [EnumMember(Value = "H")]
        Hierarchical,

        /// <summary>
        /// Reference link
        /// </summary>
        [EnumMember(Value = "S")]
        SeeAlso
    }
}
