namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate message box message type options.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EMessageType
    {
        /// <summary>
        /// The primary message type.
        /// </summary>
        [EnumMember(Value = "P")]
        Primary,

        /// <summary>
        /// The secondary message type.
        /// </summary>
        [EnumMember(Value = "C")]
        Secondary,

        /// <summary>
        /// The info message type.
        /// </summary>
        [EnumMember(Value = "I")]
        Info,

        /// <summary>
        /// The warning message type.
        /// </summary>
        [EnumMember(Value = "W")]
        Warning,

        /// <summary>
        /// The danger message type.
        /// </summary>
        [EnumMember(Value = "E")]
        Danger,

        /// <summary>
        /// The success message type.
        /// </summary>
        [EnumMember(Value = "S")]
        Success,

        /// <summary>
        /// The dark message type.
        /// </summary>
        [EnumMember(Value = "D")]
        Dark,

        /// <summary>
        /// The light message type.
        /// </summary>
        [EnumMember(Value = "L")]
        Light
    }
}
