/*
 * Signature levels are serialized as BB, BT, LT or LTA; BaselineB is the default value.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
  [JsonConverter(typeof(StringEnumConverter))]
  public enum ESignatureLevel
  {
    [EnumMember(Value = "BB")]
    BaselineB,
    [EnumMember(Value = "BT")]
    BaselineT,
    [EnumMember(Value = "LT")]
    Lt,
    [EnumMember(Value = "LTA")]
    Lta,
  }
}
