namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate LDAP user license condition types.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ELDAPUserLicenseConditionType
    {
        #region Cases

        /// <summary>
        /// Attribute option.
        /// </summary>
        [EnumMember(Value = "A")]
        Attribute,

        /// <summary>
        /// Group option.
        /// </summary>
        [EnumMember(Value = "G")]
        Group

        #endregion
    }
}
