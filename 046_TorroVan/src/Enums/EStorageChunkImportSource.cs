/*
 * The chunk import source is serialized as D, T or N; Direct, not None, is the default value.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EStorageChunkImportSource
  {
    [EnumMember(Value = "D")]
    Direct,
    [EnumMember(Value = "T")]
    Transfer,
    [EnumMember(Value = "N")]
    None
  }
}
