using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// Specify a thesaurus concept state.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EThesaurusConceptState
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
        Inactive,

        /// <summary>
        /// Indexing Term / Candidate
        /// </summary>
        [EnumMember(Value = "C")]
        Candidate,
    }
}
