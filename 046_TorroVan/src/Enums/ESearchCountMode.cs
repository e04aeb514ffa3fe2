/*
 * The result counting mode for searches is serialized as N, L or E; None is the default.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
  [JsonConverter(typeof(StringEnumConverter))]
  public enum ESearchCountMode
  {
    [EnumMember(Value = "N")]
    None,
    [EnumMember(Value = "L")]
    Limited,
    [EnumMember(Value = "E")]
    Exact
  }
}
