using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
  /// <summary>
  /// The type of binarisation to perform.
  ///
  /// @since: 8.2.0
  ///         Added this documentation.
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EActionExportToXtractBinarizeEngine
  {
    /// <summary>
    /// The serialized values are the full words, and they match the member names one to one.
    /// </summary>
    [EnumMember(Value = "None")]
    None,
    [EnumMember(Value = "Fixed")]
    Fixed,
    [EnumMember(Value = "Automatic")]
    Automatic
  }
}
