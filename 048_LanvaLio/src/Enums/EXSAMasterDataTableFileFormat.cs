namespace LanvaLio.Enums
{
    #pragma warning disable 1591
    #pragma warning disable 1572
    #pragma warning disable 1574
    #pragma warning disable 1573
    // LanvaLio Enums

    /// <summary>
    /// Enum containing the possible file formats
    /// </summary>

[Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum EXSAMasterDataTableFileFormat
    {
        /// <summary>
        /// Value for CSV
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "CSV")]
        Csv = 0,

        /// <summary>
        /// Value for XML
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "XML")]
        Xml = 1,

        /// <summary>
        /// Value for JSON
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "JSON")]
        Json = 2,

        /// <summary>
        /// Value for YAML
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "YAML")]
        Yaml = 3,

        /// <summary>
        /// Value for XLSX (Excelfile)
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "XLSX")]
        Xlsx = 4,
    }
}
