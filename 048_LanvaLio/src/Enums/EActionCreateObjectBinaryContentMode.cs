using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
  /// <summary>
  /// Binary content attachment mode.
  ///
  /// @since: 8.2.0
  ///         Added this documentation.
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EActionCreateObjectBinaryContentMode
  {
    /// <summary>
    /// Both "m" and "M" are used, so the codes must be compared with case in mind.
    /// </summary>
    [EnumMember(Value = "c")]
    AddChildren,
    [EnumMember(Value = "m")]
    Minor,
    [EnumMember(Value = "M")]
    Major,
    [EnumMember(Value = "T")]
    Translation
  }
}
