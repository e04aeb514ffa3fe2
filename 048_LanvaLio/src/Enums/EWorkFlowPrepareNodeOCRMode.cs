using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// Ocrisation of the document mode
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EWorkFlowPrepareNodeOCRMode
    {
        /// <summary>
        /// OCR is never executed
        /// </summary>
        [EnumMember(Value = "NEVER")]
        Never,

        /// <summary>
        /// OCR is always executed
        /// </summary>
        [EnumMember(Value = "ALWAYS")]
        Always,

        /// <summary>
        /// OCR is executed only if no existing text layer was found
        /// </summary>
        [EnumMember(Value = "ONLY_IF_NO_EXISTING_TEXT_LAYER")]
        OnlyIfNoExistingTextLayer
    }
}
