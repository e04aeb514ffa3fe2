using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// User gender.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EUserGender
    {
        /// <summary>
        /// Male gender
        /// </summary>
        [EnumMember(Value = "M")]
        Male,

        /// <summary>
        /// Female gender.
        /// </summary>
        [EnumMember(Value = "F")]
        Female,

        /// <summary>
        /// Other gender.
        /// </summary>
        [EnumMember(Value = "O")]
        Other
    }
}
