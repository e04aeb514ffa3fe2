namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate OfficeIntegration attachment indexing options.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EOfficeIntegrationAttachmentIndex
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
