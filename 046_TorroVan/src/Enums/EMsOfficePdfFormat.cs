namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate MsOffice PDF format options.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EMsOfficePdfFormat
    {
        #region Cases

        /// <summary>
        /// The classic PDF format.
        /// </summary>
        [EnumMember(Value = "PDF")]
        Pdf,

        /// <summary>
        /// The PDF/A-1a format.
        /// </summary>
        [EnumMember(Value = "PDFA1A")]
        PdfA

        #endregion
    }
}
