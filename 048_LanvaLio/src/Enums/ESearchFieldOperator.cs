using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// Defines the operator to be applied to the value of a searched field.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ESearchFieldOperator
    {
        /// <summary>
        /// Search for the specified string with exact expression matching (equals the given value)
        /// </summary>
        [EnumMember(Value = "eq")]
        Equals,

        /// <summary>
        /// Search for the specified string with exact expression not matching (not equals the given value)
        /// </summary>
        [EnumMember(Value = "ne")]
        NotEquals,

        /// <summary>
        /// Search for any data that was specified in the field
        /// </summary>
        [EnumMember(Value = "sp")]
        IsSpecified,

        /// <summary>
        /// Search for any data that was not specified in the field
        /// </summary>
        [EnumMember(Value = "un")]
        IsUndefined,

        /// <summary>
        /// Search for data lower than specified in the field
        /// </summary>
        [EnumMember(Value = "lt")]
        LowerThan,

        /// <summary>
        /// Search for data lower or equals to specified in the field
        /// </summary>
        [EnumMember(Value = "le")]
        LowerOrEquals,

        /// <summary>
        /// Search for data greater than specified in the field
        /// </summary>
        [EnumMember(Value = "gt")]
        GreaterThan,

        /// <summary>
        /// Search for data greater or equals to specified in the field
        /// </summary>
        [EnumMember(Value = "ge")]
        GreaterOrEquals,

        /// <summary>
        /// Search for data equals or narrower than specified in the field
        /// </summary>
        [EnumMember(Value = "en")]
        EqualsOrNarrower,

        /// <summary>
        /// Search for data equals or broader than specified in the field
        /// </summary>
        [EnumMember(Value = "eb")]
        EqualsOrBroader,

        /// <summary>
        /// Search for data object that starts by the specified string
        /// </summary>
        [EnumMember(Value = "bw")]
        BeginsWith,

        /// <summary>
        /// Search for data object that do not starts by the specified string
        /// </summary>
        [EnumMember(Value = "nw")]
        NotBeginsWith,

        /// <summary>
        /// Search for data object that ends by the specified string
        /// </summary>
        [EnumMember(Value = "ew")]
        EndsWith,

        /// <summary>
        /// Search for data object that do not ends by the specified string
        /// </summary>
        [EnumMember(Value = "nd")]
        NotEndsWith,

        /// <summary>
        /// Search for data object that contain the specified string at anyplace either in the middle, at the beginning or end
        /// </summary>
        [EnumMember(Value = "co")]
        Contains,

        /// <summary>
        /// Search for data object that do not contain the specified string
        /// </summary>
        [EnumMember(Value = "nc")]
        NotContains,

        /// <summary>
        /// Search for data those values are found inside the specified range (range already defined in user preferences)
        /// </summary>
        [EnumMember(Value = "ir")]
        InsideRange,

        /// <summary>
        /// Search for data those values are found outside the specified range (range already defined in user preferences)
        /// </summary>
        [EnumMember(Value = "or")]
        OutsideRange,

        /// <summary>
        /// Search for data those values are found in the specified list (list already defined in user preferences)
        /// </summary>
        [EnumMember(Value = "il")]
        InList,

        /// <summary>
        /// Search for data those values are not found in the specified list (list already defined in user preferences)
        /// </summary>
        [EnumMember(Value = "ol")]
        NotInList,

        /// <summary>
        /// Search for data those values are found at least once (one search criteria will be added for each value inside the specified list already defined in user preferences)
        /// </summary>
        [EnumMember(Value = "al")]
        AtLeastOneInList,

        /// <summary>
        /// Search for data those values are found within all the list (one search criteria will be added for each value inside the specified list already defined in user preferences)
        /// </summary>
        [EnumMember(Value = "el")]
        EveryInList,

        /// <summary>
        /// Search for data found at 00:00:00 (calculated according to local time zone) of the day after the current day, according to EUserDateFormat.
        /// </summary>
        [EnumMember(Value = "dn")]
        Tomorrow,

        /// <summary>
        /// Search for data found at 00:00:00 (calculated according to local time zone) of the current day, according to EUserDateFormat.
        /// </summary>
        [EnumMember(Value = "dc")]
        Today,

        /// <summary>
        /// Search for data found at 00:00:00 (calculated according to local time zone) of the day before the current day, according to EUserDateFormat.
        /// </summary>
        [EnumMember(Value = "dp")]
        Yesterday,

        /// <summary>
        /// Search for data found at 00:00:00 (calculated according to local time zone) of the first day of the next week (starting from sunday), according to EUserDateFormat.
        /// </summary>
        [EnumMember(Value = "wn")]
        NextWeek,

        /// <summary>
        /// Search for data found at 00:00:00 (calculated according to local time zone) of the first day of the current week (starting from sunday), according to EUserDateFormat.
        /// </summary>
        [EnumMember(Value = "wc")]
        ThisWeek,

        /// <summary>
        /// Search for data found at 00:00:00 (calculated according to local time zone) of the first day of the previous week (starting from sunday), according to EUserDateFormat.
        /// </summary>
        [EnumMember(Value = "wp")]
        PreviousWeek,

        /// <summary>
        /// Search for data found at 00:00:00 (calculated according to local time zone) of the first day of the next month, according to EUserDateFormat.
        /// </summary>
        [EnumMember(Value = "mn")]
        NextMonth,

        /// <summary>
        /// Search for data found at 00:00:00 (calculated according to local time zone) of the first day of the current month, according to EUserDateFormat.
        /// </summary>
        [EnumMember(Value = "mc")]
        ThisMonth,

        /// <summary>
        /// Search for data found at 00:00:00 (calculated according to local time zone) of the first day of the previous month, according to EUserDateFormat.
        /// </summary>
        [EnumMember(Value = "mp")]
        PreviousMonth,

        /// <summary>
        /// Search for data found at 00:00:00 (calculated according to local time zone) of the first day of the next year, according to EUserDateFormat.
        /// </summary>
        [EnumMember(Value = "yn")]
        NextYear,

        /// <summary>
        /// Search for data found at 00:00:00 (calculated according to local time zone) of the first day of the current year, according to EUserDateFormat.
        /// </summary>
        [EnumMember(Value = "yc")]
        ThisYear,

        /// <summary>
        /// Search for data found at 00:00:00 (calculated according to local time zone) of the first day of the previous year, according to EUserDateFormat.
        /// </summary>
        [EnumMember(Value = "yp")]
        PreviousYear,
        // The operators that compare against nothing: blank, current, mine, delegation, work
        // and their negations.
        Blank,
        NonBlank,
        Current,
        NonCurrent,
        Mine,
        NonMine,
        MyDelegation,
        NonMyDelegation,
        MyWork,
        NonMyWork,
        MyGroupsWork,
        NonMyGroupsWork,
    }
}
