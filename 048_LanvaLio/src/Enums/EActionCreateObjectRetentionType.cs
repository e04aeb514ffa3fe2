using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
  /// <summary>
  /// The retention type.
  ///
  /// @since: 8.2.0
  ///         Added this documentation.
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EActionCreateObjectRetentionType
  {
    /// <summary>
    /// Single-letter codes that the server exchanges. Fixed is "F" and Expression is "E".
    /// </summary>
    [EnumMember(Value = "F")]
    Fixed,
    [EnumMember(Value = "E")]
    Expression
  }
}
