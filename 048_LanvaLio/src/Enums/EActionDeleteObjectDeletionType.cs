using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
  /// <summary>
  /// The type of deletion.
  ///
  /// @since: 8.2.0
  ///         Added this documentation.
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EActionDeleteObjectDeletionType
  {
    /// <summary>
    /// One-letter codes. LogicalDelete and PrivilegeDelete differ from a plain Delete ("D").
    /// </summary>
    [EnumMember(Value = "L")]
    LogicalDelete,
    [EnumMember(Value = "D")]
    Delete,
    [EnumMember(Value = "P")]
    PrivilegeDelete
  }
}
