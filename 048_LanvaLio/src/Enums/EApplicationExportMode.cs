/*
 * Export modes for applications, serialised to JSON as the two-letter EnumMember codes; for
 * example, ActiveWithInactiveDeps travels as "AI".
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
  /// <summary>
  /// Application export mode.
  ///
  /// @since: 8.2.0
  ///         Added this documentation.
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EApplicationExportMode
  {
    [EnumMember(Value = "AO")]
    ActiveOnly,
    [EnumMember(Value = "AI")]
    ActiveWithInactiveDeps,
    [EnumMember(Value = "AA")]
    ActiveWithoutInactiveDeps
  }
}
