/*
 * The way the startup page is determined is serialized as D, C or S; Disabled is the default.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EStartupPageComputation
  {
    [EnumMember(Value = "D")]
    Disabled,
    [EnumMember(Value = "C")]
    Constant,
    [EnumMember(Value = "S")]
    Script
  }
}
