/*
 * The scope a security selection targets is serialized as the digit strings 0 to 5, which match
 * each member's integer position, so AdminResource is both 2 and "2".
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
  [JsonConverter(typeof(StringEnumConverter))]
  public enum ESecurityResourceSelection
  {
    [EnumMember(Value = "0")]
    AllResources,
    [EnumMember(Value = "1")]
    AllAdminResources,
    [EnumMember(Value = "2")]
    AdminResource,
    [EnumMember(Value = "3")]
    ObjectResources,
    [EnumMember(Value = "4")]
    ObjectClassResources,
    [EnumMember(Value = "5")]
    ObjectTypeResources
  }
}
