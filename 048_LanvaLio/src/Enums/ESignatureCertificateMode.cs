using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// Defines the mode the certificate has been fetched from
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ESignatureCertificateMode
    {
        /// <summary>
        /// Imported from uploaded certificate
        /// </summary>
        [EnumMember(Value = "UPL")]
        Upload,

        /// <summary>
        /// Imported from object type custom attribute
        /// </summary>
        [EnumMember(Value = "OTY")]
        ObjectType,

        /// <summary>
        /// Imported from user custom attribute
        /// </summary>
        [EnumMember(Value = "USR")]
        User,
    }
}
