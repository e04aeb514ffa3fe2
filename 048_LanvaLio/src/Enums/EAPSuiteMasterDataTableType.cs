using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
  /// <summary>
  /// The type of a master data table.
  ///
  /// @since: 8.2.0
  ///         Added this documentation.
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EAPSuiteMasterDataTableType
  {
    /// <summary>
    /// Serialized as a one-letter code, so the member names can be renamed safely but the codes
    /// cannot.
    /// </summary>
    [EnumMember(Value = "C")]
    Creditor,
    [EnumMember(Value = "T")]
    Table,
  }
}
