namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate LTA request types.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ELTARequestType
    {
        #region Cases

        /// <summary>
        /// The Store option.
        /// </summary>
        [EnumMember(Value = "S")]
        Store,

        /// <summary>
        /// The Restore option.
        /// </summary>
        [EnumMember(Value = "R")]
        Restore,

        /// <summary>
        /// The Check option.
        /// </summary>
        [EnumMember(Value = "C")]
        Check

        #endregion
    }
}
