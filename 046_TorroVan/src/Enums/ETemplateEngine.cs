/*
 * The template engine choice is serialized as FM or OO; FreeMarker is the default.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
  [JsonConverter(typeof(StringEnumConverter))]
  public enum ETemplateEngine
  {
    [EnumMember(Value = "FM")]
    FreeMarker,
    [EnumMember(Value = "OO")]
    OpenOffice
  }
}
