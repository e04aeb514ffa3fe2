using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
  /// <summary>
  /// Action defining how to proceed if no results are returned.
  ///
  /// @since: 8.2.0
  ///         Added this documentation.
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EActionSearchUniqueObjectNoResultBehaviour
  {
    /// <summary>
    /// "NV" here stands for NullValue, while in the multiple-results enum it stands for
    /// NewestValue.
    /// </summary>
    [EnumMember(Value = "SW")]
    StopWorkflow,
    [EnumMember(Value = "NV")]
    NullValue
  }
}
