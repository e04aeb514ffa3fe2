using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
  /// <summary>
  /// Type of access role.
  ///
  /// @since: 8.2.0
  ///         Added this documentation.
  /// </summary>

  [JsonConverter(typeof(StringEnumConverter))]
  public enum EActionACLRoleTargetType
  {
    /// <summary>
    /// Two-letter codes: the first letter means evaluated or fixed, the second means user or group.
    /// </summary>
    [EnumMember(Value = "EU")]
    EvaluatedUser,
    [EnumMember(Value = "FU")]
    FixedUser,
    [EnumMember(Value = "EG")]
    EvaluatedGroup,
    [EnumMember(Value = "FG")]
    FixedGroup
  }
}
