/*
 * Ways an object is sent by mail, serialised as the snake_case strings in EnumMember rather than
 * as the member names, so ObjectLink travels as "object_link".
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
  /// <summary>
  /// Object format send mode.
  ///
  /// @since: 8.2.0
  ///         Added this documentation.
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public enum EDCObjectMailSendMode
  {
    [EnumMember(Value = "object_link")]
    ObjectLink,
    [EnumMember(Value = "object_overview")]
    ObjectOverview,
    [EnumMember(Value = "rendition_attachment")]
    RenditionAttachment,
    [EnumMember(Value = "rendition_standard_link")]
    RenditionStandardLink,
    [EnumMember(Value = "rendition_temporary_link")]
    RenditionTemporaryLink
  }
}
