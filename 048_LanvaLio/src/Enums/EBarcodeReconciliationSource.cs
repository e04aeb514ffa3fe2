using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
  /// <summary>
  /// Source of a barcode reconciliation.
  ///
  /// @since: 8.2.0
  ///         Added this documentation.
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EBarcodeReconciliationSource
  {
    /// <summary>
    /// The codes are uppercase words, so the JSON differs in case from the member names.
    /// </summary>
    [EnumMember(Value = "UPLOAD")]
    Upload,
    [EnumMember(Value = "IMPORT")]
    Import
  }
}
