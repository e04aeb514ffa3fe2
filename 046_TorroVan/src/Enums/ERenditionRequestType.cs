/*
 * The rendition request kind is serialized as P or T by the string enum converter.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
  [JsonConverter(typeof(StringEnumConverter))]
  public enum ERenditionRequestType
  {
    [EnumMember(Value = "P")]
    Pdf,
    [EnumMember(Value = "T")]
    Thumbnails
  }
}
