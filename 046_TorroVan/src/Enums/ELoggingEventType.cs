namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate logging event types.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ELoggingEventType
    {
        #region Cases

        /// <summary>
        /// The create option.
        /// </summary>
        [EnumMember(Value = "A")]
        Create,

        /// <summary>
        /// The read option.
        /// </summary>
        [EnumMember(Value = "O")]
        Read,

        /// <summary>
        /// The update option.
        /// </summary>
        [EnumMember(Value = "U")]
        Update,

        /// <summary>
        /// The delete option.
        /// </summary>
        [EnumMember(Value = "D")]
        Delete,

        /// <summary>
        /// The undelete option.
        /// </summary>
        [EnumMember(Value = "Z")]
        Undelete,

        /// <summary>
        /// The privilege delete option.
        /// </summary>
        [EnumMember(Value = "P")]
        PrivilegeDelete,

        /// <summary>
        /// The move option.
        /// </summary>
        [EnumMember(Value = "M")]
        Move,

        /// <summary>
        /// The search option.
        /// </summary>
        [EnumMember(Value = "Q")]
        Search,

        /// <summary>
        /// The begin session option.
        /// </summary>
        [EnumMember(Value = "B")]
        BeginSession,

        /// <summary>
        /// The end session option.
        /// </summary>
        [EnumMember(Value = "E")]
        EndSession,

        /// <summary>
        /// The reserve option.
        /// </summary>
        [EnumMember(Value = "R")]
        Reserve,

        /// <summary>
        /// The unreserve option.
        /// </summary>
        [EnumMember(Value = "I")]
        Unreserve,

        /// <summary>
        /// The lockout option.
        /// </summary>
        [EnumMember(Value = "L")]
        Lockout,

        /// <summary>
        /// The bad credentials option.
        /// </summary>
        [EnumMember(Value = "C")]
        BadCredentials,

        /// <summary>
        /// The unlock option.
        /// </summary>
        [EnumMember(Value = "F")]
        Unlock,

        /// <summary>
        /// The send email option.
        /// </summary>
        [EnumMember(Value = "H")]
        SendEmail

        #endregion
    }
}
