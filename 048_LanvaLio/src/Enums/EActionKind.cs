using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
  /// <summary>
  /// Action kinds.
  ///
  /// @since: 8.2.0
  ///         Added this documentation.
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EActionKind
  {
    /// <summary>
    /// Two-letter codes: IJ for import job, WF for workflow.
    /// </summary>
    [EnumMember(Value = "IJ")]
    ImportJob,
    [EnumMember(Value = "WF")]
    Workflow
  }
}
