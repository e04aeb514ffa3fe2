/*
 * Task completion steps are sent as percentage strings; Percent25 travels as "25" but has the
 * integer value 1, and Percent100 has 4.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
  [JsonConverter(typeof(StringEnumConverter))]
  public enum ETaskCompletion
  {
    [EnumMember(Value = "0")]
    Percent0,
    [EnumMember(Value = "25")]
    Percent25,
    [EnumMember(Value = "50")]
    Percent50,
    [EnumMember(Value = "75")]
    Percent75,
    [EnumMember(Value = "100")]
    Percent100
  }
}
