/*
 * Template output formats are exchanged as three-letter codes, so OpenDocumentFormat is ODF and
 * MicrosoftWord is DOC; RichTextFormat, declared first, is the default.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
  [JsonConverter(typeof(StringEnumConverter))]
  public enum ETemplateTarget
  {
    [EnumMember(Value = "RTF")]
    RichTextFormat,
    [EnumMember(Value = "PDF")]
    PortableDocumentFormat,
    [EnumMember(Value = "DOC")]
    MicrosoftWord,
    [EnumMember(Value = "ODF")]
    OpenDocumentFormat,
    [EnumMember(Value = "XML")]
    XtensibleMarkupLanguage
  }
}
