/*
 * The category of a server error is sent as a digit string from 0 to 4 that equals the member's
 * integer value; Unexpected is the default.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EServerErrorNature
  {
    [EnumMember(Value = "0")]
    Unexpected,
    [EnumMember(Value = "1")]
    User,
    [EnumMember(Value = "2")]
    System,
    [EnumMember(Value = "3")]
    UnknownInstance,
    [EnumMember(Value = "4")]
    Security
  }
}
