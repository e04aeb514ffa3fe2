/*
 * Search criteria field operators are each exchanged in JSON as a two-letter code rather than
 * their integer position. The members fall into value comparisons, text prefix, suffix and
 * substring tests, range and list tests, and day, week, month and year windows.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
  [JsonConverter(typeof(StringEnumConverter))]
  public enum ESearchFieldOperator
  {
    [EnumMember(Value = "eq")]
    Equals,
    [EnumMember(Value = "ne")]
    NotEquals,
    [EnumMember(Value = "sp")]
    IsSpecified,
    [EnumMember(Value = "un")]
    IsUndefined,
    [EnumMember(Value = "lt")]
    LowerThan,
    [EnumMember(Value = "le")]
    LowerOrEquals,
    [EnumMember(Value = "gt")]
    GreaterThan,
    [EnumMember(Value = "ge")]
    GreaterOrEquals,
    [EnumMember(Value = "en")]
    EqualsOrNarrower,
    [EnumMember(Value = "eb")]
    EqualsOrBroader,
    [EnumMember(Value = "bw")]
    BeginsWith,
    [EnumMember(Value = "nw")]
    NotBeginsWith,
    [EnumMember(Value = "ew")]
    EndsWith,
    [EnumMember(Value = "nd")]
    NotEndsWith,
    [EnumMember(Value = "co")]
    Contains,
    [EnumMember(Value = "nc")]
    NotContains,
    /// <summary>
    /// Range and list codes share a second letter: ir and or for ranges, and il, ol, al and el for
    /// lists.
    /// </summary>
    [EnumMember(Value = "ir")]
    InsideRange,
    [EnumMember(Value = "or")]
    OutsideRange,
    [EnumMember(Value = "il")]
    InList,
    [EnumMember(Value = "ol")]
    NotInList,
    [EnumMember(Value = "al")]
    AtLeastOneInList,
    [EnumMember(Value = "el")]
    EveryInList,
    /// <summary>
    /// Date-window codes pair a unit letter (d, w, m or y) with n, c or p, so yn is NextYear and dp
    /// is Yesterday.
    /// </summary>
    [EnumMember(Value = "dn")]
    Tomorrow,
    [EnumMember(Value = "dc")]
    Today,
    [EnumMember(Value = "dp")]
    Yesterday,
    [EnumMember(Value = "wn")]
    NextWeek,
    [EnumMember(Value = "wc")]
    ThisWeek,
    [EnumMember(Value = "wp")]
    PreviousWeek,
    [EnumMember(Value = "mn")]
    NextMonth,
    [EnumMember(Value = "mc")]
    ThisMonth,
    [EnumMember(Value = "mp")]
    PreviousMonth,
    [EnumMember(Value = "yn")]
    NextYear,
    [EnumMember(Value = "yc")]
    ThisYear,
    [EnumMember(Value = "yp")]
    PreviousYear,
    [EnumMember(Value = "ip")]
    InThePast,
    [EnumMember(Value = "if")]
    InTheFuture
  }
}
