/*
 * Scan applet configuration access is written to JSON as ro or rw; ReadOnly is the default.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EScanAppletConfigurationMode
  {
    [EnumMember(Value = "ro")]
    ReadOnly,
    [EnumMember(Value = "rw")]
    ReadWrite
  }
}
