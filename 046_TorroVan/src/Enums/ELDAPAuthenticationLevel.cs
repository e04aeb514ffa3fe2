namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate LDAP authentication level options.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ELDAPAuthenticationLevel
    {
        #region Cases

        /// <summary>
        /// No authentication is performed.
        /// </summary>
        [EnumMember(Value = "none")]
        None,

        /// <summary>
        /// A simple bind is performed by sending the user's password as clear text.
        /// </summary>
        [EnumMember(Value = "simple")]
        Simple,

        /// <summary>
        /// A strong bind (using SASL LOCAL or EXTERNAL) is performed.
        /// </summary>
        [EnumMember(Value = "strong")]
        Strong

        #endregion
    }
}
