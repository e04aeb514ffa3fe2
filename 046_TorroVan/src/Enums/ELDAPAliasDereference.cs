namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate LDAP alias dereference options.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ELDAPAliasDereference
    {
        #region Cases

        /// <summary>
        /// Always dereference
        /// </summary>
        [EnumMember(Value = "always")]
        Always,

        /// <summary>
        /// Never dereference
        /// </summary>
        [EnumMember(Value = "never")]
        Never,

        /// <summary>
        /// Dereference when finding the base object
        /// </summary>
        [EnumMember(Value = "finding")]
        Finding,

        /// <summary>
        /// Dereference when searching
        /// </summary>
        [EnumMember(Value = "searching")]
        Searching

        #endregion
    }
}
