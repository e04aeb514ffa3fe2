/*
 * The source of a signing certificate is exchanged as one of the three-letter codes UPL, OTY or
 * USR.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
  [JsonConverter(typeof(StringEnumConverter))]
  public enum ESignatureCertificateMode
  {
    [EnumMember(Value = "UPL")]
    Upload,
    [EnumMember(Value = "OTY")]
    ObjectType,
    [EnumMember(Value = "USR")]
    User
  }
}
