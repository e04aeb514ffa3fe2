/*
 * Task priorities are serialized as the signed strings -2 to 2, while their integer values run
 * from 0 to 4, so Normal is 2.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
  [JsonConverter(typeof(StringEnumConverter))]
  public enum ETaskPriority
  {
    [EnumMember(Value = "-2")]
    VeryLow,
    [EnumMember(Value = "-1")]
    Low,
    [EnumMember(Value = "0")]
    Normal,
    [EnumMember(Value = "1")]
    High,
    [EnumMember(Value = "2")]
    VeryHigh
  }
}
