namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate LeftPanelMode.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ELeftPanelMode
    {
        /// <summary>
        /// The state open option.
        /// </summary>
        [EnumMember(Value = "LP_OPEN")]
        StateOpen,

        /// <summary>
        /// The state closed option.
        /// </summary>
        [EnumMember(Value = "LP_CLOSED")]
        StateClosed,

        /// <summary>
        /// The state save option.
        /// </summary>
        [EnumMember(Value = "LP_SAVE")]
        StateSave
    }
}
