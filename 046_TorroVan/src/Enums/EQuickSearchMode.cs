/*
 * The quick search scope is written to and read from JSON as D, O or G instead of 0, 1 or 2.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EQuickSearchMode
  {
    [EnumMember(Value = "D")]
    Disabled,
    [EnumMember(Value = "O")]
    ObjectType,
    [EnumMember(Value = "G")]
    Global
  }
}
