using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// Defines the import method of the storage chunk.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EStorageChunkImportSource
    {
        /// <summary>
        /// Files are written using configured volumes
        /// </summary>
        [EnumMember(Value = "D")]
        Direct,

        /// <summary>
        /// Files are written using streaming from import interface
        /// </summary>
        [EnumMember(Value = "T")]
        Transfer,

        /// <summary>
        /// Files are not imported
        /// </summary>
        [EnumMember(Value = "N")]
        None,
    }
}
