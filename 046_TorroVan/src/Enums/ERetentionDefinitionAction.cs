/*
 * The retention action is serialized as P or F; uninitialized values read as PermittedDeletion.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
  [JsonConverter(typeof(StringEnumConverter))]
  public enum ERetentionDefinitionAction
  {
    [EnumMember(Value = "P")]
    PermittedDeletion,
    [EnumMember(Value = "F")]
    ForcedDeletion
  }
}
