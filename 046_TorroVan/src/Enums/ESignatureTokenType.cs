/*
 * The kind of signing token is serialized as P11, P12 or JKS; of the three, only Jks differs from
 * its code in letter case.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
  [JsonConverter(typeof(StringEnumConverter))]
  public enum ESignatureTokenType
  {
    [EnumMember(Value = "P11")]
    P11,
    [EnumMember(Value = "P12")]
    P12,
    [EnumMember(Value = "JKS")]
    Jks,
  }
}
