using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
  /// <summary>
  /// Link direction of links only.
  ///
  /// @since: 8.2.0
  ///         Added this documentation.
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EDCObjectLinkDirection
  {
    /// <summary>
    /// Serialized as "O" or "I".
    /// </summary>
    [EnumMember(Value = "O")]
    Outgoing,
    [EnumMember(Value = "I")]
    Incoming
  }
}
