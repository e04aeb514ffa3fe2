/*
 * The audience a sharing rule covers is serialized as W, G or U; World is the default.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
  [JsonConverter(typeof(StringEnumConverter))]
  public enum ESharingRuleScope
  {
    [EnumMember(Value = "W")]
    World,
    [EnumMember(Value = "G")]
    UserGroup,
    [EnumMember(Value = "U")]
    User
  }
}
