using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
  /// <summary>
  /// LTA objects search mode in objects search.
  ///
  /// @since: 8.2.0
  ///         Added this documentation.
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EDCObjectLtaObjectsSearchMode
  {
    /// <summary>
    /// "A" covers both LTA and non-LTA objects.
    /// </summary>
    [EnumMember(Value = "A")]
    All,
    [EnumMember(Value = "L")]
    LtaOnly,
    [EnumMember(Value = "N")]
    NonLtaOnly
  }
}
