namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate import job data source types.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EImportDataSourceType
    {
        #region Cases

        /// <summary>
        /// The virtual file system option.
        /// </summary>
        [EnumMember(Value = "VFS")]
        Vfs,

        /// <summary>
        /// The database option.
        /// </summary>
        [EnumMember(Value = "DB")]
        Db,

        /// <summary>
        /// The POP3 option.
        /// </summary>
        [EnumMember(Value = "POP3")]
        Pop3,

        /// <summary>
        /// The IMAP4 option.
        /// </summary>
        [EnumMember(Value = "IMAP4")]
        Imap4,

        /// <summary>
        /// The standard files system option.
        /// </summary>
        [EnumMember(Value = "STD")]
        Std,

        /// <summary>
        /// The Microsoft SharePoint Online option.
        /// </summary>
        [EnumMember(Value = "SIB")]
        Sib,

        /// <summary>
        /// The Microsoft Graph option.
        /// </summary>
        [EnumMember(Value = "Microsoft Graph")]
        Msg

        #endregion
    }
}
