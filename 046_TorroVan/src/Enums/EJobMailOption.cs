namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate job notification email options.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EJobMailOption
    {
        /// <summary>
        /// Failure and success.
        /// </summary>
        [EnumMember(Value = "3")]
        FailureAndSuccess,

        /// <summary>
        /// Success
        /// </summary>
        [EnumMember(Value = "2")]
        Success,

        /// <summary>
        /// Failure
        /// </summary>
        [EnumMember(Value = "1")]
        Failure,

        /// <summary>
        /// None.
        /// </summary>
        [EnumMember(Value = "0")]
        None,
    }
}
