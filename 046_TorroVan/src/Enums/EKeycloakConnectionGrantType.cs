namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate keycloak grant type.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EKeycloakConnectionGrantType
    {
        /// <summary>
        /// Client secret option.
        /// </summary>
        [EnumMember(Value = "C")]
        ClientSecret,

        /// <summary>
        /// User password option.
        /// </summary>
        [EnumMember(Value = "U")]
        UserPassword
    }
}
