using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// Type of file to sign
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EWorkflowObjectToSignType
    {
        /// <summary>
        /// Expression is built and executed to retrieve the local path to a file to sign
        /// </summary>
        [EnumMember(Value = "E")]
        Expression,

        /// <summary>
        /// Content of some named formfield can be retrieved and signed
        /// </summary>
        [EnumMember(Value = "F")]
        Formfield,

        /// <summary>
        /// Internal file of the document (the one that was imported in the database)
        /// </summary>
        [EnumMember(Value = "O")]
        Application,
    }
}
