namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate import job virtual file system settings for the on start behaviour.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EImportVFSOnStartBehaviour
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
        Move

        #endregion
    }
}
