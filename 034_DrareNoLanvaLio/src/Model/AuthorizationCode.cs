/*
 * Carries one authorization code, serialized as "code" and omitted when null.
 */
using System.Runtime.Serialization;

namespace DrareNo.LanvaLio.Model
{
    [DataContract]
    public class AuthorizationCode
    {
        [DataMember(EmitDefaultValue = false, Name = "code")]
        public string Code { get; set; }
    }
}
