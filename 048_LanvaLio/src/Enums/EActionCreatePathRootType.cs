using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
  /// <summary>
  /// Root type of object location.
  ///
  /// @since: 8.2.0
  ///         Added this documentation.
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EActionCreatePathRootType
  {
    /// <summary>
    /// Serialized as "F" or "C", not as the member name.
    /// </summary>
    [EnumMember(Value = "F")]
    FixedRoot,
    [EnumMember(Value = "C")]
    ComputedRoot
  }
}
