namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate license types.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ELicenseType
    {
        #region Cases

        /// <summary>
        /// The invalid option.
        /// </summary>
        [EnumMember(Value = "INVALID")]
        Invalid,

        /// <summary>
        /// The database option.
        /// </summary>
        [EnumMember(Value = "DATABASE")]
        Database,

        /// <summary>
        /// The server option.
        /// </summary>
        [EnumMember(Value = "SERVER")]
        Server,

        /// <summary>
        /// The cluster database option.
        /// </summary>
        [EnumMember(Value = "CLUSTER_DATABASE")]
        ClusterDatabase,

        /// <summary>
        /// The cluster server option.
        /// </summary>
        [EnumMember(Value = "CLUSTER_SERVER")]
        ClusterServer,

        /// <summary>
        /// The Tms option.
        /// </summary>
        [EnumMember(Value = "TMS")]
        Tms

        #endregion
    }
}
