/*
 * Wraps a refresh token, serialized as "refreshToken" and left out when it is null.
 */
#pragma warning disable CS1591

using System.Runtime.Serialization;

namespace DrareNo.LanvaLio.Model
{
    [DataContract]
    public class RefreshCode
    {
        [DataMember(EmitDefaultValue = false, Name = "refreshToken")]
        public string RefreshToken { get; set; }
    }
}
