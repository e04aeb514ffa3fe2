/*
 * The batch OCR setting is serialized through StringEnumConverter as its one-letter EnumMember
 * code rather than its integer position.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EPrepareBatchOCRMode
  {
    [EnumMember(Value = "N")]
    Never,
    [EnumMember(Value = "E")]
    OnlyIfNoExistingTextLayer,
    [EnumMember(Value = "A")]
    Always,
  }
}
