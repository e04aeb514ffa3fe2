using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
  /// <summary>
  /// How the scan applet scales the images of its thumbnails and viewer.
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EScanAppletScalingMethod
  {
    [EnumMember(Value = "S")]
    Speed,
  }
}
