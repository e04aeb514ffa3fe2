using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
  /// <summary>
  /// CSV record separators
  /// @since: 8.2.0
  ///   Added this Documentation
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public enum ECSVSeparator
  {
    /// <summary>
    /// The code is the separator character itself.
    /// </summary>
    [EnumMember(Value = ";")]
    Semicolon,
    [EnumMember(Value = ",")]
    Comma
  }
}
