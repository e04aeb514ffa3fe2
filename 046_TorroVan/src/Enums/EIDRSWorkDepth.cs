namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate options for work depth mode.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EIDRSWorkDepth
    {
        #region Cases

        /// <summary>
        /// The maximum speed mode.
        /// </summary>
        [EnumMember(Value = "0")]
        MaximumSpeed,

        /// <summary>
        /// The favor speed over accuracy mode.
        /// </summary>
        [EnumMember(Value = "1")]
        FavorSpeedOverAccuracy,

        /// <summary>
        /// The balanced mode.
        /// </summary>
        [EnumMember(Value = "2")]
        Balanced,

        /// <summary>
        /// The favor accuracy over speed mode.
        /// </summary>
        [EnumMember(Value = "3")]
        FavorAccuracyOverSpeed,

        /// <summary>
        /// The maximum accuracy mode.
        /// </summary>
        [EnumMember(Value = "4")]
        MaximumAccuracy

        #endregion
    }
}
