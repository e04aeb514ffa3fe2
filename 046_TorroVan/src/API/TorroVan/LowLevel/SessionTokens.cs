/*
 * Carries an access token together with its expiration value; the constructor sets both, and they
 * are exposed read-only.
 */
namespace TorroVan.API.TorroVan.LowLevel
{
    public class SessionTokens
    {
        public string AccessToken { get; }

        public long AccessTokenExpiration { get; }

        public SessionTokens(string AccessToken, long AccessTokenExpiration)
        {
            this.AccessToken = AccessToken;
            this.AccessTokenExpiration = AccessTokenExpiration;
        }
    }
}
