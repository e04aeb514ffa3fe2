using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
  /// <summary>
  /// Indicator for the status (active or inactive) of an authority list entry.
  /// 
  /// @since: 8.2.0
  ///         Added this documentation.
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EAuthorityListEntryState
  {
    /// <summary>
    /// One-letter codes marking an entry as active or inactive.
    /// </summary>
    [EnumMember(Value = "A")]
    Active,
    [EnumMember(Value = "I")]
    Inactive
  }
}
