using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// Date format for parsing and formatting dates inside UI.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EUserDateFormat
    {
        /// <summary>
        /// Normal format. May contains any arbitrary order of day, month and year. Day is the first 2 chars prefix (dd..), month is the first 2 chars in the middle (mm..), year is the first 4 chars prefix (yyyy..). Any string separator can be used to separate day,month and year, hours,minutes and seconds.
        /// </summary>
        [EnumMember(Value = "N")]
        Normal,

        /// <summary>
        /// Only "US" like format is supported for the moment. Any string separator can be used to separate day,month and year, hours,minutes and seconds. Month is first. Day the the second. Year is the third.
        /// </summary>
        [EnumMember(Value = "I")]
        Inverted
    }
}
