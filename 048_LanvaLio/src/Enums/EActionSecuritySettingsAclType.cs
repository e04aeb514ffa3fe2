using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
  /// <summary>
  /// Type of the ACL defining which identifiers are used as ACL entries.
  ///
  /// @since: 8.2.0
  ///         Added this documentation.
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EActionSecuritySettingsAclType
  {
    /// <summary>
    /// Single-letter codes, "F" and "E", for the fixed and expression ACL types.
    /// </summary>
    [EnumMember(Value = "F")]
    Fixed,
    [EnumMember(Value = "E")]
    Expression
  }
}
