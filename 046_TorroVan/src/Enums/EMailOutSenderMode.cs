namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate mail out sender mode options.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EMailOutSenderMode
    {
        /// <summary>
        /// None.
        /// </summary>
        [EnumMember(Value = "N")]
        None,

        /// <summary>
        /// Replyto.
        /// </summary>
        [EnumMember(Value = "R")]
        Replyto,

        /// <summary>
        /// From.
        /// </summary>
        [EnumMember(Value = "F")]
        From,

        /// <summary>
        /// Static.
        /// </summary>
        [EnumMember(Value = "S")]
        Static,
    }
}
