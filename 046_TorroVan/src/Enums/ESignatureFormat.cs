/*
 * The signature format is serialized as X for Xades or P for Pades.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
  [JsonConverter(typeof(StringEnumConverter))]
  public enum ESignatureFormat
  {
    [EnumMember(Value = "X")]
    Xades,
    [EnumMember(Value = "P")]
    Pades,
  }
}
