using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// All nature of server errors
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EServerErrorNature
    {
        /// <summary>
        /// Unexpected error
        /// </summary>
        [EnumMember(Value = "0")]
        Unexpected,

        /// <summary>
        /// Error due to an user
        /// </summary>
        [EnumMember(Value = "1")]
        User,

        /// <summary>
        /// Error due to the system
        /// </summary>
        [EnumMember(Value = "2")]
        System,

        /// <summary>
        /// Error de to an unknown instance
        /// </summary>
        [EnumMember(Value = "3")]
        UnknownInstance,

        /// <summary>
        /// Error due to a security error
        /// </summary>
        [EnumMember(Value = "4")]
        Security
    }
}
