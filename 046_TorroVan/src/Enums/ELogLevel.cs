namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate log levels.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ELogLevel
    {
        #region Cases

        /// <summary>
        /// The error option.
        /// </summary>
        [EnumMember(Value = "5")]
        Error,

        /// <summary>
        /// The warning option.
        /// </summary>
        [EnumMember(Value = "4")]
        Warning,

        /// <summary>
        /// The information option.
        /// </summary>
        [EnumMember(Value = "3")]
        Info,

        /// <summary>
        /// The debug option.
        /// </summary>
        [EnumMember(Value = "2")]
        Debug,

        /// <summary>
        /// The fine option.
        /// </summary>
        [EnumMember(Value = "1")]
        Fine

        #endregion
    }
}
