using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// Defines the operator to be applied between multiple search criteria
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ESearchGroupOperator
    {
        /// <summary>
        /// Apply the OR operator between multiple search criteria
        /// </summary>
        [EnumMember(Value = "0")]
        Or,

        /// <summary>
        /// Apply the AND operator between multiple search criteria
        /// </summary>
        [EnumMember(Value = "1")]
        And,
    }
}
