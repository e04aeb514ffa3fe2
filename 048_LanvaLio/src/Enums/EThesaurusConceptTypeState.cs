using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// Concept type states.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EThesaurusConceptTypeState
    {
        /// <summary>
        /// Active
        /// </summary>
        [EnumMember(Value = "A")]
        Active,

        /// <summary>
        /// Inactive
        /// </summary>
        [EnumMember(Value = "I")]
        Inactive
    }
}
