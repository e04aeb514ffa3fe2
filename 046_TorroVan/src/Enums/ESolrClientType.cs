/*
 * The search client connection kind is serialized as one of the lowercase strings singlehttp,
 * balancedhttp or cloud.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
  [JsonConverter(typeof(StringEnumConverter))]
  public enum ESolrClientType
  {
    [EnumMember(Value = "singlehttp")]
    SingleHttp,
    [EnumMember(Value = "balancedhttp")]
    BalancedHttp,
    [EnumMember(Value = "cloud")]
    Cloud
  }
}
