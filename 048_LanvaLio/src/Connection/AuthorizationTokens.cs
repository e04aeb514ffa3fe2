using Newtonsoft.Json.Linq;
using System;
using System.Text;

namespace LanvaLio.Connection
{
    /// <summary>
    /// Represents a pair of OAuth 2.0 authorization tokens.
    /// </summary>
    public sealed class AuthorizationTokens
    {
        /// <summary>
        /// Initializes new instance of the <see cref="AuthorizationTokens" /> class.
        /// </summary>
        /// <param name="accessToken">The OAuth 2.0 access token.</param>
        /// <param name="accessTokenExpiration">The OAuth 2.0 access token expiration <see cref="DateTime">date and time</see>.</param>
        public AuthorizationTokens(string accessToken, DateTime accessTokenExpiration)
        {
            this.AccessToken = accessToken;
            // Parsed once at construction, so User always matches the token passed in here.
            this.User = AuthorizationTokens.ExtractUserFromAccessToken(accessToken);
            this.AccessTokenExpiration = accessTokenExpiration;
        }

        /// <summary>
        /// Initializes new instance of the <see cref="AuthorizationTokens" /> class.
        /// </summary>
        /// <param name="accessToken">The OAuth 2.0 access token.</param>
        /// <param name="accessTokenExpiration">The OAuth 2.0 access token expiration <see cref="DateTime">date and time</see>.</param>
        /// <param name="refreshToken">The OAuth 2.0 refresh token.</param>
        /// <param name="refreshTokenExpiration">The OAuth 2.0 refresh token expiration <see cref="DateTime">date and time</see>.</param>
        public AuthorizationTokens(string accessToken, DateTime accessTokenExpiration, string refreshToken, DateTime refreshTokenExpiration) : this(accessToken, accessTokenExpiration)
        {
            this.RefreshToken = refreshToken;
            this.RefreshTokenExpiration = refreshTokenExpiration;
        }

        /// <summary>
        /// Gets the token to access to HTTP REST API service.
        /// </summary>
        public string AccessToken { get; }

        /// <summary>
        /// Gets the User identifier.
        /// </summary>
        public string User { get; }

        /// <summary>
        /// Gets the access token expiration <see cref="DateTime">date and time</see>.
        /// </summary>
        public DateTime AccessTokenExpiration { get; private set; }

        /// <summary>
        /// Gets the refresh token
        /// </summary>
        public string RefreshToken { get; }

        /// <summary>
        /// Gets the refresh token expiration <see cref="DateTime">date and time</see>.
        /// </summary>
        public DateTime RefreshTokenExpiration { get; }

        /// <summary>
        /// Gets a value indicating whether the access token is expired (30 seconds prior the <see cref="AuthorizationTokens.AccessTokenExpiration">expiration date and time)</see>.
        /// </summary>
        /// <returns><see langword="true"/> if the token is expired; otherwise, <see langword="false"/></returns>
        public bool IsAccessTokenExpired
        {
            get
            {
                // DateTime.MinValue marks "no expiration known" or a forced invalidation, and
                // always counts as expired.
                if (this.AccessTokenExpiration.Equals(DateTime.MinValue))
                {
                    return true;
                }

                // The 30-second margin reports expiry early so a token is not sent just as it
                // lapses. DateTime.Now is local time, so the expiration is expected in local time
                // too.
                return DateTime.Now >= this.AccessTokenExpiration.AddSeconds(-30);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the refresh token is expired.
        /// </summary>
        /// <returns>true if the token is expired; otherwise false</returns>
        public bool IsRefreshTokenExpired
        {
            get
            {
                // With the access-only constructor this is still MinValue, so the refresh token
                // always reads as expired.
                if (this.RefreshTokenExpiration.Equals(DateTime.MinValue))
                {
                    return true;
                }

                return DateTime.Now >= this.RefreshTokenExpiration.AddSeconds(-30);
            }
        }

        /// <summary>
        /// Invalidates the access token. Make it expired instantly
        /// </summary>
        public void InvalidateAccessToken()
        {
            // Uses the same MinValue sentinel that IsAccessTokenExpired checks first. The refresh
            // token is left untouched.
            this.AccessTokenExpiration = DateTime.MinValue;
        }

        private static string ExtractUserFromAccessToken(string accessToken)
        {
            // Only the payload segment is read, and no signature is checked, so the user name is
            // taken as given. With fewer than two dot-separated parts, User stays empty.
            string[] tokenElements = accessToken.Split('.');
            string userId = string.Empty;
            if (tokenElements.Length >= 2)
            {
                // JWT segments use the base64url alphabet. Mapping '-' and '_' back to '+' and '/'
                // lets Convert.FromBase64String accept them.
                string tokenPayload = tokenElements[1].Replace('-', '+').Replace('_', '/');
                // Rounds the length up to a multiple of four, e.g. 22 characters becomes 24, so
                // two '=' are added. The replaced string keeps the same length, so either string
                // can be measured.
                int missingPadding = 4 * ((tokenElements[1].Length + 3) / 4);
                if (tokenPayload.Length < missingPadding)
                {
                    tokenPayload = tokenPayload.PadRight(missingPadding, '=');
                }

                // Throws if the payload is not valid base64 or not JSON, which makes the
                // constructor fail for such a token.
                string payloadJson = Encoding.UTF8.GetString(Convert.FromBase64String(tokenPayload));
                // Yields null when the claim is absent, so User can be null even for a well-formed
                // token.
                userId = JObject.Parse(payloadJson).Value<string>("preferred_username");
            }

            return userId;
        }
    }
}
