/*
 * The report output format has one member, Pdf, sent as PDF, which is also its default.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EReportOutputFormat
  {
    [EnumMember(Value = "PDF")]
    Pdf,
  }
}
