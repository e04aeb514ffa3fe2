namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate index model field edit modes.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EIndexModelFieldEditMode
    {
        #region Cases

        /// <summary>
        /// Computed option.
        /// </summary>
        [EnumMember(Value = "C")]
        Computed,

        /// <summary>
        /// Unmodifiable option.
        /// </summary>
        [EnumMember(Value = "U")]
        Unmodifiable,

        /// <summary>
        /// Creation only option.
        /// </summary>
        [EnumMember(Value = "O")]
        CreationOnly,

        /// <summary>
        /// Free option.
        /// </summary>
        [EnumMember(Value = "F")]
        Free

        #endregion
    }
}
