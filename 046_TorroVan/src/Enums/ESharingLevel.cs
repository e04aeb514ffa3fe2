/*
 * Sharing levels are serialized as 1, 2 and 4, while their integer values are 0, 1 and 2.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
  [JsonConverter(typeof(StringEnumConverter))]
  public enum ESharingLevel
  {
    [EnumMember(Value = "1")]
    Readonly,
    [EnumMember(Value = "2")]
    Readwrite,
    [EnumMember(Value = "4")]
    Full
  }
}
