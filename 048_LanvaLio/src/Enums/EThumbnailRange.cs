using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// Thumbnail range option while computing the thumbnail
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EThumbnailRange
    {
        /// <summary>
        /// Thumbnail will be computed from the first page of the content only
        /// </summary>
        [EnumMember(Value = "FP")]
        FirstPage,

        /// <summary>
        /// Thumbnail will be computed from all pages of the content, allowing multi-paging into user interface
        /// </summary>
        [EnumMember(Value = "AP")]
        AllPages,
    }
}
