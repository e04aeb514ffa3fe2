namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate log policies.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ELogPolicy
    {
        #region Cases

        /// <summary>
        /// The redirect to child option.
        /// </summary>
        [EnumMember(Value = "0")]
        Redirect,

        /// <summary>
        /// The keep child errors option.
        /// </summary>
        [EnumMember(Value = "1")]
        KeepErrors,

        /// <summary>
        /// The keep child all option.
        /// </summary>
        [EnumMember(Value = "2")]
        KeepEverything

        #endregion
    }
}
