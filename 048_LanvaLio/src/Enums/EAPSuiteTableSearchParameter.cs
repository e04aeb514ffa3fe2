using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
  /// <summary>
  /// Search parameter of master data table.
  ///
  /// @since: 8.2.0
  ///         Added this documentation.
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EAPSuiteTableSearchParameter
  {
    /// <summary>
    /// The codes are digit strings, and the JSON carries "0", "1" or "2" as strings, not as the
    /// numeric enum values.
    /// </summary>
    [EnumMember(Value = "0")]
    None,
    [EnumMember(Value = "1")]
    Normal,
    [EnumMember(Value = "2")]
    Inbackground
  }
}
