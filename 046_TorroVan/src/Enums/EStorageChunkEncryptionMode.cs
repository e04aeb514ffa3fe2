/*
 * The chunk encryption mode is serialized as NONE or AES_CBC; None is the default.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EStorageChunkEncryptionMode
  {
    [EnumMember(Value = "NONE")]
    None,
    [EnumMember(Value = "AES_CBC")]
    AesCbc
  }
}
