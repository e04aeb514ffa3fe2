using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
  /// <summary>
  /// The binary content expression mode.
  ///
  /// @since: 8.2.0
  ///         Added this documentation.
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EActionBinaryContentExpressionMode
  {
    /// <summary>
    /// Codes are single letters, and RelativeBase uses "B" because "R" is already taken by
    /// RelativeBatch.
    /// </summary>
    [EnumMember(Value = "R")]
    RelativeBatch,
    [EnumMember(Value = "B")]
    RelativeBase,
    [EnumMember(Value = "A")]
    Absolute
  }
}
