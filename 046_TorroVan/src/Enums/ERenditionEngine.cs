/*
 * Rendition engines are identified in JSON by their EnumMember strings, so reordering or renaming
 * members leaves the wire format unchanged while their integer values shift.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
  [JsonConverter(typeof(StringEnumConverter))]
  public enum ERenditionEngine
  {
    /// <summary>
    /// Idrs15 travels as plain IDRS with no version suffix, unlike Idrs16.
    /// </summary>
    [EnumMember(Value = "IDRS")]
    Idrs15,
    [EnumMember(Value = "IDRS16")]
    Idrs16,
    [EnumMember(Value = "MSOffice")]
    MsOffice,
    [EnumMember(Value = "LibreOffice")]
    LibreOffice,
    [EnumMember(Value = "Tesseract")]
    Tesseract,
    [EnumMember(Value = "Text")]
    Text,
    [EnumMember(Value = "HTML")]
    Html,
    [EnumMember(Value = "Neevia")]
    Neevia,
    [EnumMember(Value = "EML")]
    Eml,
    [EnumMember(Value = "MSG")]
    Msg,
    [EnumMember(Value = "IMG")]
    Img,
  }
}
