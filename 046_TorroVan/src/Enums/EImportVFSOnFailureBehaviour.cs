namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate import job virtual file system settings for the on failure behaviour.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EImportVFSOnFailureBehaviour
    {
        #region Cases

        /// <summary>
        /// The Create option.
        /// </summary>
        [EnumMember(Value = "C")]
        Create,

        /// <summary>
        /// The Move option.
        /// </summary>
        [EnumMember(Value = "M")]
        Move,

        /// <summary>
        /// The Delete option.
        /// </summary>
        [EnumMember(Value = "D")]
        Delete

        #endregion
    }
}
