using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
  /// <summary>
  /// Scopes describing the subject of the ACL entry.
  ///
  /// @since: 8.2.0 
  ///         Added this documentation.
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EAccessControlListEntryScope
  {
    /// <summary>
    /// Each scope goes over the wire as one letter. Changing a letter breaks compatibility with the
    /// server.
    /// </summary>
    [EnumMember(Value = "W")]
    World,
    [EnumMember(Value = "R")]
    Role,
    [EnumMember(Value = "G")]
    UserGroup,
    [EnumMember(Value = "U")]
    User
  }
}
