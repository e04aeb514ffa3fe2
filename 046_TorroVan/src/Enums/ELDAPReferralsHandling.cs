namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate LDAP referrals handling options.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ELDAPReferralsHandling
    {
        #region Cases

        /// <summary>
        /// Follow session
        /// </summary>
        [EnumMember(Value = "follow")]
        Follow,

        /// <summary>
        /// Ignore session
        /// </summary>
        [EnumMember(Value = "ignore")]
        Ignore,

        /// <summary>
        /// Throw session
        /// </summary>
        [EnumMember(Value = "throw")]
        Throw

        #endregion
    }
}
