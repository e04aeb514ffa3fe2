/*
 * Permission outcomes are serialized as one-letter EnumMember codes; an uninitialized value
 * defaults to Grant, the first member.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EPermissionValue
  {
    [EnumMember(Value = "G")]
    Grant,
    [EnumMember(Value = "U")]
    Unspecified,
    [EnumMember(Value = "D")]
    Deny
  }
}
