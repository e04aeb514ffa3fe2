using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// Defines the security token type to be used to keep signature certificates
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ESignatureTokenType
    {
        /// <summary>
        /// PKCS11 token for smartcards or usb keys
        /// </summary>
        [EnumMember(Value = "P11")]
        P11,

        /// <summary>
        /// PKCS12 hardware token
        /// </summary>
        [EnumMember(Value = "P12")]
        P12,

        /// <summary>
        /// Java KeyStore token. The server exchanges it as the code "JKS", so renaming the member
        /// leaves the JSON unchanged.
        /// </summary>
        [EnumMember(Value = "JKS")]
        Jks,
    }
}
