using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
  /// <summary>
  /// Application imports handling.
  ///
  /// @since: 8.2.0
  ///         Added this documentation.
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EApplicationImportSearchesHandling
  {
    /// <summary>
    /// The codes match EApplicationImportJobHandling, but the two are separate types.
    /// </summary>
    [EnumMember(Value = "A")]
    Add,
    [EnumMember(Value = "U")]
    Update,
    [EnumMember(Value = "R")]
    ReplaceAll
  }
}
