/*
 * The chunk retention mode is serialized as N, A or F; None is the default value.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EStorageChunkRetentionMode
  {
    [EnumMember(Value = "N")]
    None,
    [EnumMember(Value = "A")]
    Any,
    [EnumMember(Value = "F")]
    Fixed
  }
}
