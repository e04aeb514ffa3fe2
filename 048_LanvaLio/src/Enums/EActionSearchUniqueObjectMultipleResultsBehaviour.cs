using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
  /// <summary>
  /// Action defining how to proceed if multiple results are returned.
  ///
  /// @since: 8.2.0
  ///         Added this documentation.
  /// </summary>

  [JsonConverter(typeof(StringEnumConverter))]
  public enum EActionSearchUniqueObjectMultipleResultsBehaviour
  {
    /// <summary>
    /// NullValue is "NLV" here, but it is "NV" in the no-result enum, where "NV" here means
    /// NewestValue.
    /// </summary>
    [EnumMember(Value = "SW")]
    StopWorkflow,
    [EnumMember(Value = "NLV")]
    NullValue,
    [EnumMember(Value = "OV")]
    OldestValue,
    [EnumMember(Value = "NV")]
    NewestValue
  }
}
