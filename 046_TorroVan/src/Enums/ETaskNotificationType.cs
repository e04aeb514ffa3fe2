/*
 * Task notification kinds are sent as single letters that do not always match the member's
 * initial: Limit2 is S and Recall is A.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
  [JsonConverter(typeof(StringEnumConverter))]
  public enum ETaskNotificationType
  {
    [EnumMember(Value = "I")]
    Inbox,
    [EnumMember(Value = "L")]
    Limit1,
    [EnumMember(Value = "S")]
    Limit2,
    [EnumMember(Value = "R")]
    Reject,
    [EnumMember(Value = "A")]
    Recall,
    [EnumMember(Value = "F")]
    Finish
  }
}
