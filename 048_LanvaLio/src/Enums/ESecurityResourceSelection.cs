using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// Specifies how resources must be considered for each security rule or how the specified resource must be selected
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ESecurityResourceSelection
    {
        /// <summary>
        /// All resources of any type must be considered
        /// </summary>
        [EnumMember(Value = "0")]
        AllResources,

        /// <summary>
        /// All administration resources must be considered
        /// </summary>
        [EnumMember(Value = "1")]
        AllAdminResources,

        /// <summary>
        /// Only the specified administration resource is selected.
        /// </summary>
        [EnumMember(Value = "2")]
        AdminResource,

        /// <summary>
        /// All document resource (the resource parameter must be specified and be an administration resource)
        /// </summary>
        [EnumMember(Value = "3")]
        ObjectResources,

        /// <summary>
        /// All document resource with the specified object class (If null or empty string, all document resource with any class, the resource parameter must be specified and be an administration resource)
        /// </summary>
        [EnumMember(Value = "4")]
        ObjectClassResources,

        /// <summary>
        /// All document resource with the specified object type (If null or empty string, all document resource with any kind of object type, the resource parameter must be specified and be an administration resource)
        /// </summary>
        [EnumMember(Value = "5")]
        ObjectTypeResources,
    }
}
