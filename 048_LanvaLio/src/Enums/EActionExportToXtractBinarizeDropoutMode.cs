using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
  /// <summary>
  /// The color to be removed when dropping color from a document image.
  ///
  /// @since: 8.2.0
  ///         Added this documentation.
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EActionExportToXtractBinarizeDropoutMode
  {
    /// <summary>
    /// Unlike most enums here, the codes are the full names, so the JSON value matches the member
    /// name. Renaming a member still must not change its EnumMember value.
    /// </summary>
    [EnumMember(Value = "None")]
    None,
    [EnumMember(Value = "Red")]
    Red,
    [EnumMember(Value = "Green")]
    Green,
    [EnumMember(Value = "Blue")]
    Blue,
    [EnumMember(Value = "Grey")]
    Grey
  }
}
