/*
 * The place where the scan applet configuration is kept is serialized as local or remote.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EScanAppletConfigurationStore
  {
    [EnumMember(Value = "local")]
    Local,
    [EnumMember(Value = "remote")]
    Remote
  }
}
