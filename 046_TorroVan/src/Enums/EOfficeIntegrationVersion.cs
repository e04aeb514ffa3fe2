namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate OfficeIntegration version options.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EOfficeIntegrationVersion
    {
        #region Cases

        /// <summary>
        /// The Major option.
        /// </summary>
        [EnumMember(Value = "J")]
        Major,

        /// <summary>
        /// The Minor option.
        /// </summary>
        [EnumMember(Value = "I")]
        Minor,

        /// <summary>
        /// The Always option.
        /// </summary>
        [EnumMember(Value = "A")]
        Always

        #endregion
    }
}
