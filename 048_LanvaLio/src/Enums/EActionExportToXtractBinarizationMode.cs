using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
  /// <summary>
  /// The method of binarisation to use when rendering black and white output.
  ///
  /// @since: 8.2.0
  ///         Added this documentation.
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EActionExportToXtractBinarizationMode
  {
    /// <summary>
    /// Two-letter codes, BA and AD, are used in JSON.
    /// </summary>
    [EnumMember(Value = "BA")]
    Basic,
    [EnumMember(Value = "AD")]
    Advanced
  }
}
