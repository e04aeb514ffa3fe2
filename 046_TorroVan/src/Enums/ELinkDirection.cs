namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate link direction options.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ELinkDirection
    {
        #region Cases

        /// <summary>
        /// Incoming link.
        /// </summary>
        [EnumMember(Value = "1")]
        Incoming,

        /// <summary>
        /// Outgoing link.
        /// </summary>
        [EnumMember(Value = "2")]
        Outgoing

        #endregion
    }
}
