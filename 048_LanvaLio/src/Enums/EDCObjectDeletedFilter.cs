using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
  /// <summary>
  /// Special options for searching objects with deletion flag.
  ///
  /// @since: 8.2.0
  ///         Added this documentation.
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EDCObjectDeletedFilter
  {
    /// <summary>
    /// Digit-string codes. "2" means deleted and non-deleted objects together.
    /// </summary>
    [EnumMember(Value = "0")]
    NotLogicallyDeletedOnly,
    [EnumMember(Value = "1")]
    LogicallyDeletedOnly,
    [EnumMember(Value = "2")]
    All
  }
}
