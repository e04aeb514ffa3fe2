/*
 * Container layouts, serialised as the strings "1" to "9".
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
  /// <summary>
  /// Container layout of object.
  ///
  /// @since: 8.2.0
  ///         Added this documentation.
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EDCObjectLayout
  {
    /// <summary>
    /// Each code is one more than the underlying value, which starts at 0: Full is 0 in code but
    /// "1" in JSON, so casting to int does not give the wire code.
    /// </summary>
    [EnumMember(Value = "1")]
    Full,
    [EnumMember(Value = "2")]
    Horizontal,
    [EnumMember(Value = "3")]
    Vertical,
    [EnumMember(Value = "4")]
    HorizontalLeftSplit,
    [EnumMember(Value = "5")]
    HorizontalRightSplit,
    [EnumMember(Value = "6")]
    VerticalUpSplit,
    [EnumMember(Value = "7")]
    VerticalDownSplit,
    [EnumMember(Value = "8")]
    HorizontalLeftAndRightSplit,
    [EnumMember(Value = "9")]
    VerticalUpAndDownSplit
  }
}
