using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
  /// <summary>
  /// Type of data-sets.
  ///
  /// @since: 8.2.0
  ///         Added this documentation.
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EAPSuiteExportType
  {
    /// <summary>
    /// StringEnumConverter writes the EnumMember code, so the JSON value is "C" or "J", not the
    /// member name.
    /// </summary>
    [EnumMember(Value = "C")]
    Csv,
    [EnumMember(Value = "J")]
    Json,
  }
}
