using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
  /// <summary>
  /// Indeterminate is sent as "U", not "I". "I" belongs to Invalid.
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public enum ESignatureValidationStatus
  {
    [EnumMember(Value = "V")]
    Valid,
    [EnumMember(Value = "I")]
    Invalid,
    [EnumMember(Value = "U")]
    Indeterminate,
  }
}
