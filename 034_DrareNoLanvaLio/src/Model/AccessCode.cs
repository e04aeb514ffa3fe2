/*
 * Carries the fields of a token response for data-contract serialization, mapping each property to
 * a camel-case member name. EmitDefaultValue = false leaves out null strings and zero integers
 * when serializing.
 */
#pragma warning disable CS1591

using System.Runtime.Serialization;

namespace DrareNo.LanvaLio.Model
{
    [DataContract]
    public class AccessCode
    {
        [DataMember(EmitDefaultValue = false, Name = "accessToken")]
        public string AccessToken { get; set; }
        
        /// <summary>
        /// A zero value is not written, so after a round trip a zero and an absent value cannot be
        /// told apart.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "expiresIn")]
        public int ExpiresIn { get; set; }
        
        [DataMember(EmitDefaultValue = false, Name = "refreshExpiresIn")]
        public int RefreshExpiresIn { get; set; }
        
        [DataMember(EmitDefaultValue = false, Name = "refreshToken")]
        public string RefreshToken { get; set; }
        
        [DataMember(EmitDefaultValue = false, Name = "tokenType")]
        public string TokenType { get; set; }
        
        [DataMember(EmitDefaultValue = false, Name = "notBeforePolicy")]
        public string NotBeforePolicy { get; set; }
        
        [DataMember(EmitDefaultValue = false, Name = "sessionState")]
        public string SessionState { get; set; }
        
        [DataMember(EmitDefaultValue = false, Name = "scope")]
        public string Scope { get; set; }
    }
}
