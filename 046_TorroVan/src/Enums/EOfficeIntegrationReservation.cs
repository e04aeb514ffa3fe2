namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate OfficeIntegration reservation options.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EOfficeIntegrationReservation
    {
        #region Cases

        /// <summary>
        /// The Yes option.
        /// </summary>
        [EnumMember(Value = "Y")]
        Yes,

        /// <summary>
        /// The No option.
        /// </summary>
        [EnumMember(Value = "N")]
        No,

        /// <summary>
        /// The Always option.
        /// </summary>
        [EnumMember(Value = "A")]
        Always

        #endregion
    }
}
