using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
  /// <summary>
  /// Application import job handling.
  ///
  /// @since: 8.2.0
  ///         Added this documentation.
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EApplicationImportJobHandling
  {
    /// <summary>
    /// Single letters A, U and R, the same codes as the searches handling enum.
    /// </summary>
    [EnumMember(Value = "A")]
    Add,
    [EnumMember(Value = "U")]
    Update,
    [EnumMember(Value = "R")]
    ReplaceAll
  }
}
