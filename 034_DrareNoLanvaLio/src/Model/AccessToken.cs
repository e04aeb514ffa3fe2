/*
 * Holds an access token with its refresh token and two absolute expiry times, and decodes a JWT's
 * profile claims into UserInfo. IsExpired and CanRefresh compare the stored times with the current
 * time converted by Tools.ToUnixTimeMillis, so both expiry fields must be in Unix milliseconds.
 */
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Runtime.Serialization;

namespace DrareNo.LanvaLio.Model
{
    [DataContract]
    public sealed class AccessToken
    {

        #region Properties

        [DataMember(EmitDefaultValue = false, Name = "token")]
        public string Token { get; set; }

        [DataMember(EmitDefaultValue = false, Name = "expiresAt")]
        public long ExpiresAt { get; set; }

        [DataMember(EmitDefaultValue = false, Name = "refreshToken")]
        public string RefreshToken { get; set; }

        [DataMember(EmitDefaultValue = false, Name = "refreshExpiresAt")]
        public long RefreshExpiresAt { get; set; }
        
        #endregion

        public AccessToken()
        {
        }

        internal AccessToken(string token, long expiresAt, string refreshToken, long refreshExpiresAt)
        {
            Token = token;
            ExpiresAt = expiresAt;
            RefreshToken = refreshToken;
            RefreshExpiresAt = refreshExpiresAt;
        }

        public bool IsExpired()
        {
            // The comparison uses <=, so a token whose expiry equals the current millisecond
            // already counts as expired.
            return ExpiresAt <= Tools.ToUnixTimeMillis(DateTime.Now);
        }
        
        public bool CanRefresh()
        {
            // The comparison is strict, so refresh is refused at the exact refresh expiry. An
            // unset RefreshExpiresAt of zero always gives false.
            return RefreshExpiresAt > Tools.ToUnixTimeMillis(DateTime.Now);
        }

        public static UserInfo ParseToken(string token)
        {
            try
            {
                // If the handler reads a token that is not a JwtSecurityToken, the as-cast gives
                // null and every UserInfo field comes back null instead of throwing.
                var jwtToken = new JwtSecurityTokenHandler().ReadToken(token) as JwtSecurityToken;
                // Each field takes the first claim whose type matches exactly and
                // case-sensitively, and a missing claim gives null.
                return new UserInfo()
                {
                    Name = jwtToken?.Claims.FirstOrDefault(claim => claim.Type.Equals("name"))?.Value,
                    GivenName = jwtToken?.Claims.FirstOrDefault(claim => claim.Type.Equals("given_name"))?.Value,
                    FamilyName = jwtToken?.Claims.FirstOrDefault(claim => claim.Type.Equals("family_name"))?.Value,
                    PreferredUsername = jwtToken?.Claims.FirstOrDefault(claim => claim.Type.Equals("preferred_username"))?.Value,
                    Email = jwtToken?.Claims.FirstOrDefault(claim => claim.Type.Equals("email"))?.Value,
                };
            }
            catch (Exception e)
            {
                // Any failure, such as malformed token text, surfaces as ICException with
                // ErrorParsingAccessToken, keeping the original exception as the inner one.
                throw new ICException(ErrorCode.ErrorParsingAccessToken, "Error parsing token.", e);
            }
        }
    }
}
