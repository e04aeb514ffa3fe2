/*
 * Search panel states are exchanged as SP_ prefixed codes; StateClosedAfterSearch is written
 * SP_CLOSE_AFTER_SEARCH, not as a form of its member name.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
  [JsonConverter(typeof(StringEnumConverter))]
  public enum ESearchPanelMode
  {
    [EnumMember(Value = "SP_OPEN")]
    StateOpen,
    [EnumMember(Value = "SP_CLOSED")]
    StateClosed,
    [EnumMember(Value = "SP_CLOSE_AFTER_SEARCH")]
    StateClosedAfterSearch, 
    [EnumMember(Value = "SP_SAVE")]
    StateSave,
  }
}
