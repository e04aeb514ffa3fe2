/*
 * The way search groups combine is serialized as the string 0 for Or and 1 for And.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
  [JsonConverter(typeof(StringEnumConverter))]
  public enum ESearchGroupOperator
  {
    [EnumMember(Value = "0")]
    Or,
    [EnumMember(Value = "1")]
    And
  }
}
