/*
 * The sort direction is serialized as A or D; Ascending is the default.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
  [JsonConverter(typeof(StringEnumConverter))]
  public enum ESortDirection
  {
    [EnumMember(Value = "A")]
    Ascending,
    [EnumMember(Value = "D")]
    Descending
  }
}
