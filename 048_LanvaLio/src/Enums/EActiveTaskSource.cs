using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
  /// <summary>
  /// Sources of a task.
  ///
  /// @since: 8.2.0
  ///         Added this documentation.
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EActiveTaskSource
  {
    /// <summary>
    /// Serialized as "W" or "B".
    /// </summary>
    [EnumMember(Value = "W")]
    Workflow,
    [EnumMember(Value = "B")]
    Basket
  }
}
