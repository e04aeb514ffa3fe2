using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
  /// <summary>
  /// Binary content storage mode.
  ///
  /// @since: 8.2.0
  ///         Added this documentation.
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EBinaryContentStorageMode
  {
    /// <summary>
    /// Single-letter codes for the four storage modes.
    /// </summary>
    [EnumMember(Value = "I")]
    Internal,
    [EnumMember(Value = "E")]
    External,
    [EnumMember(Value = "H")]
    Hyperlink,
    [EnumMember(Value = "T")]
    Temporary
  }
}
