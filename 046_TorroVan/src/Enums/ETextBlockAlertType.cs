/*
 * Text block alert styles are sent as single letters; most match the member's initial, but
 * Secondary is C and Success takes S.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
  [JsonConverter(typeof(StringEnumConverter))]
  public enum ETextBlockAlertType
  {
    [EnumMember(Value = "D")]
    Dark,
    [EnumMember(Value = "I")]
    Info,
    [EnumMember(Value = "E")]
    Error,
    [EnumMember(Value = "L")]
    Light,
    [EnumMember(Value = "P")]
    Primary,
    [EnumMember(Value = "C")]
    Secondary,
    [EnumMember(Value = "S")]
    Success,
    [EnumMember(Value = "W")]
    Warning,
  }
}
