using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
  /// <summary>
  /// Connect complete actions authority list match mode to a value.
  ///
  /// @since: 8.2.0
  ///         Added this documentation.
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EActionCompleteAuthorityListMatchMode
  {
    /// <summary>
    /// "D" and "M" are the multiple-value forms of Code and Labels. Codes are case-sensitive
    /// strings.
    /// </summary>
    [EnumMember(Value = "C")]
    Code,
    [EnumMember(Value = "L")]
    Labels,
    [EnumMember(Value = "D")]
    CodeMultiple,
    [EnumMember(Value = "M")]
    LabelsMultiple
  }
}
