namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate index document category types.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EIndexModelCategory
    {
        #region Cases

        /// <summary>
        /// User index category option.
        /// </summary>
        [EnumMember(Value = "USR")]
        User,

        /// <summary>
        /// Object index category option.
        /// </summary>
        [EnumMember(Value = "OBJ")]
        Object,

        /// <summary>
        /// Object type index category option.
        /// </summary>
        [EnumMember(Value = "OTY")]
        ObjectType,

        /// <summary>
        /// Form index category option.
        /// </summary>
        [EnumMember(Value = "FOR")]
        Form

        #endregion
    }
}
