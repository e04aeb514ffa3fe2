namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate LDAP protocols.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ELDAPProtocol
    {
        #region Cases

        /// <summary>
        /// SSL protocol.
        /// </summary>
        [EnumMember(Value = "SSL")]
        Ssl

        #endregion
    }
}
