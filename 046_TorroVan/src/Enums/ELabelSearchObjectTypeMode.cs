namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate label search object type modes.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ELabelSearchObjectTypeMode
    {
        #region Cases

        /// <summary>
        /// The Manual option.
        /// </summary>
        [EnumMember(Value = "M")]
        Manual,

        /// <summary>
        /// The Script option.
        /// </summary>
        [EnumMember(Value = "S")]
        Script

        #endregion
    }
}
