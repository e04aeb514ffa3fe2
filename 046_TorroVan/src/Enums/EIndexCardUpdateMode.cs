namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate index card update options.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EIndexCardUpdateMode
    {
        #region Cases

        /// <summary>
        /// The partial index card option.
        /// </summary>
        [EnumMember(Value = "0")]
        Partial,

        /// <summary>
        /// The full index card option.
        /// </summary>
        [EnumMember(Value = "1")]
        Full

        #endregion
    }
}
