/*
 * Report generation phases are serialized as lowercase words, with SentFailed written as
 * sent_failed rather than its member name.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EReportGenerationPhase
  {
    /// <summary>
    /// Queued comes first, so it is the enum's default value.
    /// </summary>
    [EnumMember(Value = "queued")]
    Queued,
    [EnumMember(Value = "computing")]
    Computing,
    [EnumMember(Value = "completed")]
    Completed,
    [EnumMember(Value = "failed")]
    Failed,
    [EnumMember(Value = "sent")]
    Sent,
    [EnumMember(Value = "sent_failed")]
    SentFailed
  }
}
