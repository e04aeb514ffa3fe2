using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// Identifies the output format of a template generation
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ETemplateTarget
    {
        /// <summary>
        /// Rich Text Format output file format
        /// </summary>
        [EnumMember(Value = "RTF")]
        RichTextFormat,

        /// <summary>
        /// Portable Document Format output file format
        /// </summary>
        [EnumMember(Value = "PDF")]
        PortableDocumentFormat,

        /// <summary>
        /// Microsoft Word Document output file format
        /// </summary>
        [EnumMember(Value = "DOC")]
        MicrosoftWord,

        /// <summary>
        /// Open Document Format output file format
        /// </summary>
        [EnumMember(Value = "ODF")]
        OpenDocumentFormat,

        /// <summary>
        /// Xtensible Markup Language output file format
        /// </summary>
        [EnumMember(Value = "XML")]
        XtensibleMarkupLanguage
    }
}
