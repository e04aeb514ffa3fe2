/*
 * Lists the create-object operating modes; StringEnumConverter serialises each one as the
 * two-letter code in its EnumMember attribute rather than as its name.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
  /// <summary>
  /// The create-object operating mode.
  ///
  /// @since: 8.2.0
  ///         Added this documentation.
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EActionCreateObjectOperatingMode
  {
    [EnumMember(Value = "CU")]
    CreateOrUpdate,
    /// <summary>
    /// For example, ForceCreate travels as "FC".
    /// </summary>
    [EnumMember(Value = "FC")]
    ForceCreate,
    [EnumMember(Value = "TC")]
    TryCreate,
    [EnumMember(Value = "FU")]
    ForceUpdate,
    [EnumMember(Value = "TU")]
    TryUpdate
  }
}
