/*
 * The add or replace choice for renditions is carried in JSON as A or R.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
  [JsonConverter(typeof(StringEnumConverter))]
  public enum ERenditionResolutionMode
  {
    [EnumMember(Value = "A")]
    Add,
    [EnumMember(Value = "R")]
    Replace
  }
}
