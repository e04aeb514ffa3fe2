using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
  /// <summary>
  /// Where the object should be added.
  ///
  /// @since: 8.2.0
  ///         Added this documentation.
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EActionCreateObjectOrderInParent
  {
    /// <summary>
    /// Two-letter codes where FC, LC and LS name the position among the children.
    /// </summary>
    [EnumMember(Value = "FC")]
    FirstChildOf,
    [EnumMember(Value = "LC")]
    LastChildOf,
    [EnumMember(Value = "LS")]
    LabelSortedChildOf
  }
}
