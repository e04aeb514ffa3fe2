using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// Defines the encryption mode of the storage chunk.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EStorageChunkEncryptionMode
    {
        /// <summary>
        /// Data are stored in clear
        /// </summary>
        [EnumMember(Value = "NONE")]
        None,

        /// <summary>
        /// Data are stored using aes algorithm and can be decrypted when requested
        /// </summary>
        [EnumMember(Value = "AES_CBC")]
        AesCbc,
    }
}
