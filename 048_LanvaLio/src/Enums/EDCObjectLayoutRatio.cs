/*
 * Split ratios between two container halves in steps of ten, serialised as the strings "10" to
 * "90".
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
  /// <summary>
  /// Ratio between two container halves.
  ///
  /// @since: 8.2.0
  ///         Added this documentation.
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EDCObjectLayoutRatio
  {
    [EnumMember(Value = "10")]
    Ten,
    [EnumMember(Value = "20")]
    Twenty,
    [EnumMember(Value = "30")]
    Thirty,
    [EnumMember(Value = "40")]
    Fourty,
    /// <summary>
    /// The wire code is ten times one more than the underlying value: Fifty is 4 and travels as
    /// "50".
    /// </summary>
    [EnumMember(Value = "50")]
    Fifty,
    [EnumMember(Value = "60")]
    Sixty,
    [EnumMember(Value = "70")]
    Seventy,
    [EnumMember(Value = "80")]
    Eighty,
    [EnumMember(Value = "90")]
    Ninety
  }
}
