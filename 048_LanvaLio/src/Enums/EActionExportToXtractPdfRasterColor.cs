using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
  /// <summary>
  /// The color depth of the image or images in the Pdf to create.
  ///
  /// @since: 8.2.0
  ///         Added this documentation.
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EActionExportToXtractPdfRasterColor
  {
    /// <summary>
    /// The codes are full words, Auto, Greyscale and Color, as the server exchanges them.
    /// </summary>
    [EnumMember(Value = "Auto")]
    Auto,
    [EnumMember(Value = "Greyscale")]
    Greyscale,
    [EnumMember(Value = "Color")]
    Color
  }
}
