/*
 * Thumbnail viewer placement in the scan applet is serialized as uppercase compass words; South
 * comes first and so is the default.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EScanAppletThumbnailsViewerLocation
  {
    [EnumMember(Value = "SOUTH")]
    South,
    [EnumMember(Value = "NORTH")]
    North,
    [EnumMember(Value = "EAST")]
    East,
    [EnumMember(Value = "WEST")]
    West
  }
}
