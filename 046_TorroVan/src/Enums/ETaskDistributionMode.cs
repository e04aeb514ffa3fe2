/*
 * The task distribution rule is serialized as one of the two-letter codes FR, UM or UF; Free is
 * the default.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
  [JsonConverter(typeof(StringEnumConverter))]
  public enum ETaskDistributionMode
  {
    [EnumMember(Value = "FR")]
    Free,
    [EnumMember(Value = "UM")]
    UserMandatory,
    [EnumMember(Value = "UF")]
    UserForbidden
  }
}
