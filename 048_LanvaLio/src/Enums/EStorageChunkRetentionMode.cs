using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// Defines the retention mode of the storage chunk.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EStorageChunkRetentionMode
    {
        /// <summary>
        /// No retention is defined for this storage chunk.
        /// </summary>
        [EnumMember(Value = "N")]
        None,

        /// <summary>
        /// Retention is defined for this storage chunk but can be extended to ensure it lifespan is at least the same as the document it contains.
        /// </summary>
        [EnumMember(Value = "A")]
        Any,

        /// <summary>
        /// Retention is defined for this storage chunk and cannot be changed to ensure it lifespan is at least the same as the document it contains.
        /// </summary>
        [EnumMember(Value = "F")]
        Fixed,
    }
}
