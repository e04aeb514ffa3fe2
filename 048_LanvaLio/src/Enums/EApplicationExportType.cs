using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
  /// <summary>
  /// The app export content.
  ///
  /// @since: 8.2.0
  ///         Added this documentation.
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EApplicationExportType
  {
    /// <summary>
    /// "F" and "C" are the exchanged strings.
    /// </summary>
    [EnumMember(Value = "F")]
    Full,
    [EnumMember(Value = "C")]
    Custom
  }
}
