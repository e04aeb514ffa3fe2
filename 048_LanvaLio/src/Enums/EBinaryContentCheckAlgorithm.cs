/*
 * Check algorithms for binary content, serialised as one-letter EnumMember codes.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
  /// <summary>
  /// Binary content check algorithm.
  ///
  /// @since: 8.2.0
  ///         Added this documentation.
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EBinaryContentCheckAlgorithm
  {
    [EnumMember(Value = "N")]
    None,
    [EnumMember(Value = "S")]
    Size,
    [EnumMember(Value = "C")]
    Crc32,
    [EnumMember(Value = "H")]
    Sha256,
    [EnumMember(Value = "I")]
    Sha3224,
    [EnumMember(Value = "J")]
    Sha3256,
    [EnumMember(Value = "K")]
    Sha3384,
    [EnumMember(Value = "L")]
    Sha3512
  }
}
