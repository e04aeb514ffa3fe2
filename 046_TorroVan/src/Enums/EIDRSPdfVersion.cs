namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate PDF version options.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EIDRSPdfVersion
    {
        #region Cases

        /// <summary>
        /// The PDF 1.4 option.
        /// </summary>
        [EnumMember(Value = "0")]
        Pdf14,

        /// <summary>
        /// The PDF 1.4a-1b option.
        /// </summary>
        [EnumMember(Value = "1")]
        Pdf14A1b,

        /// <summary>
        /// The PDF 1.4a-1a option.
        /// </summary>
        [EnumMember(Value = "2")]
        Pdf14A1a,

        /// <summary>
        /// The PDF 1.5 option.
        /// </summary>
        [EnumMember(Value = "3")]
        Pdf15,

        /// <summary>
        /// The PDF 1.6 option.
        /// </summary>
        [EnumMember(Value = "4")]
        Pdf16,

        /// <summary>
        /// The PDF 1.7 option.
        /// </summary>
        [EnumMember(Value = "5")]
        Pdf17,

        /// <summary>
        /// The PDF 1.7a2-b option.
        /// </summary>
        [EnumMember(Value = "6")]
        Pdf17A2b,

        /// <summary>
        /// The PDF 1.7a2-a option.
        /// </summary>
        [EnumMember(Value = "7")]
        Pdf17A2a,

        /// <summary>
        /// The PDF 1.7a3-b option.
        /// </summary>
        [EnumMember(Value = "8")]
        Pdf17A3b,

        /// <summary>
        /// The PDF 1.7a3-a option.
        /// </summary>
        [EnumMember(Value = "9")]
        Pdf17A3a,

        /// <summary>
        /// The PDF 1.7-ext.3 option.
        /// </summary>
        [EnumMember(Value = "10")]
        Pdf17Ext3,

        /// <summary>
        /// The PDF 1.7-ext.5 option.
        /// </summary>
        [EnumMember(Value = "11")]
        Pdf17Ext5,

        /// <summary>
        /// The PDF 1.7-ext.8 option.
        /// </summary>
        [EnumMember(Value = "12")]
        Pdf17Ext8,

        /// <summary>
        /// The PDF 1.7a2-u option.
        /// </summary>
        [EnumMember(Value = "13")]
        Pdf17A2u,

        /// <summary>
        /// The PDF 1.7a3-u option.
        /// </summary>
        [EnumMember(Value = "14")]
        Pdf17A3u

        #endregion
    }
}
