using System;
using System.IO;
using DrareNo.Base;

namespace DrareNo.SharePoint365
{
    /// <summary>
    /// Describe delegate instance to OneDrive server.
    /// </summary>
    public class OAuthBrokerDelegate : OAuthBrokerDelegateBase
    {
        #region Constants

        private const string ApiEndpoint = "https://graph.microsoft.com/beta/";
        private const string LoginHost = "https://login.microsoftonline.com/";
        private const string AuthorizePath = "/oauth2/v2.0/authorize";
        private const string TokenPath = "/oauth2/v2.0/token";
        private const string RefreshPath = "/oauth2/v2.0/token";

        /// <summary>
        /// Placeholder client id and secret; a real registration must be passed to the constructor,
        /// or sign-in with these defaults fails at the login host.
        /// </summary>
        private const string DefaultClientId = "YOUR_CLIENT_ID";
        private const string DefaultClientSecret = "YOUR_CLIENT_SECRET";
        /// <summary>
        /// Default redirect address; it must match a redirect URI registered for the client id, or
        /// the authorize and token steps reject it.
        /// </summary>
        private const string DefaultCallback = "http://localhost:8691/oauth/";
        private const string CallbackPath = "/oauth2/nativeclient";

        #endregion

        /// <summary>
        /// Tenant segment placed between the login host and the OAuth paths; "common" by default.
        /// </summary>
        private readonly string _tenant;

        #region Properties

        /// <summary>
        /// Gets the URL of the Microsoft OneDrive api endpoint.
        /// </summary>
        /// <value>The api endpoint URL.</value>
        public override string ApiEndpointUrl
        {
            get { return ApiEndpoint; }
        }

        private string LoginEndpoint => LoginHost + _tenant + AuthorizePath;
        private string TokenEndpoint => LoginHost + _tenant + TokenPath;
        /// <summary>
        /// Refresh uses the same token path as the code exchange; only the grant_type in the body
        /// differs.
        /// </summary>
        private string RefreshEndpoint => LoginHost + _tenant + RefreshPath;

        private string ClientSecretParam => string.IsNullOrEmpty(ConsumerSecret) ? "" : "&client_secret=" + EncodeUrl(ConsumerSecret);

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public OAuthBrokerDelegate(string consumerKey = DefaultClientId, string consumerSecret = DefaultClientSecret,
                              string callback = DefaultCallback, string tenant = "common")
            : base(consumerKey, consumerSecret, callback)
        {
            _tenant = tenant;
        }

        #endregion

        #region OAuthBrokerDelegateBase Overrides

        /// <summary>
        /// Returns the URL to where the user needs to be sent to grant access to the application.
        /// </summary>
        /// <returns></returns>
        public override string GetAuthorizationUrl()
        {
            // The scope is pre-encoded with %20 and offline_access is what makes the server return
            // a refresh token; every later method treats a missing refresh token as an error.
            // prompt=select_account forces the account picker even when a session exists.
            var param = "client_id=" + ConsumerKey + "&scope=offline_access%20sites.readwrite.all&response_type=code&prompt=select_account" + "&redirect_uri=" + EncodeUrl(Callback);
            return LoginEndpoint + "?" + param;
        }

        /// <summary>
        /// Gets the current oauth token value
        /// </summary>
        /// <returns></returns>
        public override string GetTokens()
        {
            // Serialises the in-memory tokens so SetTokens(string) can restore them; property
            // names must stay in step with GraphOAuthJsonString.
            var jsonTokens = new GraphOAuthJsonString
            {
                OAuthToken = OAuthToken,
                OAuthRefreshToken = OAuthRefreshToken,
                ExpiresAt = ExpiresAt
            };

            return JsonHelper.ToJson(jsonTokens);


        }

        /// <summary>
        /// Saves the tokens.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="userId">The user id.</param>
        /// <returns></returns>
        public override bool SaveTokens(string path, string userId)
        {
            // Both tokens must be present before anything is written, so a half-filled token set
            // is never stored.
            if (string.IsNullOrEmpty(OAuthToken))
            {
                SetError(ErrorLevel.Error, ErrorCode.InternalError, "Unexpected error",
                         "Access token is missing or empty.");
                return false;
            }

            if (string.IsNullOrEmpty(OAuthRefreshToken))
            {
                SetError(ErrorLevel.Error, ErrorCode.InternalError, "Unexpected error",
                         "Refresh token is missing or empty.");
                return false;
            }

            // With no user id the stored entries for the empty id are cleared first, then the id
            // is looked up from the live token. If the lookup fails nothing is saved, and the old
            // entries stay deleted.
            if (string.IsNullOrEmpty(userId))
            {
                DeleteTokens(path, userId);
                var userInfos = GetUser();
                if (userInfos != null)
                    userId = userInfos.Id;
                else
                {
                    SetError(ErrorLevel.Error, ErrorCode.InternalError, "Unexpected error",
                             "Unidentified user.");
                    return false;
                }
            }

            try
            {
                // Three separate writes with no rollback; a failure part way leaves some values of
                // the new set and some of the old.
                SetValue(path, "graph", "oauth_token", OAuthToken, userId);
                SetValue(path, "graph", "oauth_refresh_token", OAuthRefreshToken, userId);
                // Stored as decimal text of Unix milliseconds; SetTokens(path, userId) parses it
                // back with long.TryParse.
                SetValue(path, "graph", "expires_at", ExpiresAt.ToString(), userId);
            }
            catch (Exception e)
            {
                SetError(ErrorLevel.Error, ErrorCode.InternalError, "Unexpected error",
                         "Failed to save token.", e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Deletes the tokens.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="userId">The user id.</param>
        /// <returns></returns>
        public override bool DeleteTokens(string path, string userId)
        {
            try
            {
                DeleteValue(path, "graph", "oauth_token", userId);
                DeleteValue(path, "graph", "oauth_refresh_token", userId);
                DeleteValue(path, "graph", "expires_at", userId);
            }
            catch (Exception e)
            {
                SetError(ErrorLevel.Error, ErrorCode.InternalError, "Unexpected error",
                         "Failed to delete token.", e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns null on any failure, including network or parse errors, which are swallowed.
        /// Callers cannot tell "no user" from "request failed".
        /// </summary>
        public override User GetUser()
        {
            try
            {
                // The last argument overrides the API endpoint with the OIDC userinfo address.
                var request = GetApiRequest("", "GET", "https://graph.microsoft.com/oidc/userinfo/");

                //get result
                JsonOidcUserInfo userJson = null;
                using (var response = request.GetResponse())
                {
                    var responseStream = response.GetResponseStream();
                    if (responseStream != null)
                        using (var stream = new StreamReader(responseStream))
                        {
                            userJson = JsonHelper.FromJson<JsonOidcUserInfo>(stream.ReadToEnd());
                        }
                }
                // Requires a non-empty name; the e-mail becomes the user id, and an empty string
                // when the claim is absent.
                return userJson != null && !string.IsNullOrEmpty(userJson.Name)
                           ? new User {UserName = userJson.Name ?? "", Id = userJson.Email ?? ""}
                           : null;
            }
            catch
            {
                // ignored
            }
            return null;
        }

        /// <summary>
        /// Gets the authorization code.
        /// </summary>
        /// <returns></returns>
        public override bool GetAuthorizationCode(string url)
        {
            // Takes the "code" query parameter from the redirect URL; an empty result means the
            // user denied access or the URL is not the callback.
            OAuthCode = GetParameterFromUrl(url, "code");
            return !string.IsNullOrEmpty(OAuthCode);
        }

        /// <summary>
        /// Exchanges the authorization code.
        /// </summary>
        public override bool ExchangeAuthorizationCode()
        {
            if (string.IsNullOrEmpty(OAuthCode))
            {
                return false;
            }

            // Captured before the POST so the round-trip time counts against the lifetime, making
            // ExpiresAt slightly early rather than late.
            var now = Tools.ToUnixTimeMillis(DateTime.Now);

            // The client secret is sent when there is one; without it the request is that of a public client.
            var param = "client_id=" + ConsumerKey + "&redirect_uri=" + EncodeUrl(Callback) + "&code=" + OAuthCode +
                        "&grant_type=authorization_code" + ClientSecretParam;
            var resp = PostWithContent(TokenEndpoint, param);
            if (string.IsNullOrEmpty(resp))
            {
                SetError(ErrorLevel.Error, ErrorCode.InternalError, "Unexpected error",
                         "POST request's result is missing or empty.");
                return false;
            }

            var json = JsonHelper.FromJson<JsonOneDriveAccessToken>(resp);
            if (json == null)
            {
                SetError(ErrorLevel.Error, ErrorCode.InvalidFormat, "Invalid format",
                         "Failed to parse Json.");
                return false;
            }

            // Tokens are assigned before validation, so a response lacking either token still
            // overwrites the current values before false is returned.
            OAuthToken = json.AccessToken;
            OAuthRefreshToken = json.RefreshToken;

            // expires_in is seconds. For example, now = 1,700,000,000,000 ms and expires_in 3600
            // give 1,700,003,600,000 ms.
            ExpiresAt = now + json.ExpiresIn * 1000;

            if (string.IsNullOrEmpty(OAuthToken))
            {
                SetError(ErrorLevel.Error, ErrorCode.InternalError, "Unexpected error",
                         "Access token is missing or empty.");
                return false;
            }
            if (string.IsNullOrEmpty(OAuthRefreshToken))
            {
                SetError(ErrorLevel.Error, ErrorCode.InternalError, "Unexpected error",
                         "Refresh token is missing or empty.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Gets an access token that can be used to make calls to the OneDrive api
        /// </summary>
        /// <returns></returns>
        public override string GetAccessToken()
        {
            // Reports an error but still returns the value, which may be null or empty.
            if (string.IsNullOrEmpty(OAuthToken))
            {
                SetError(ErrorLevel.Error, ErrorCode.InternalError, "Unexpected error",
                         "Access token is missing or empty.");
            }
            return OAuthToken;
        }

        /// <summary>
        /// Sets a token to use on api call
        /// </summary>
        public override bool SetTokens(string token)
        {
            // Expects the JSON produced by GetTokens.
            var jsonTokens = JsonHelper.FromJson<GraphOAuthJsonString>(token);
            if (jsonTokens == null)
            {
                SetError(ErrorLevel.Error, ErrorCode.InvalidFormat, "Invalid format",
                         "Failed to parse Json.");
                return false;
            }

            OAuthToken = jsonTokens.OAuthToken;
            OAuthRefreshToken = jsonTokens.OAuthRefreshToken;
            ExpiresAt = jsonTokens.ExpiresAt;

            if (string.IsNullOrEmpty(OAuthToken))
            {
                SetError(ErrorLevel.Error, ErrorCode.InternalError, "Unexpected error",
                         "Access token is missing or empty.");
                return false;
            }
            if (string.IsNullOrEmpty(OAuthRefreshToken))
            {
                SetError(ErrorLevel.Error, ErrorCode.InternalError, "Unexpected error",
                         "Refresh token is missing or empty.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sets a token to use on api call
        /// </summary>
        public override bool SetTokens(string path, string userId)
        {
            try
            {
                OAuthToken = GetValue(path, "graph", "oauth_token", userId);
                OAuthRefreshToken = GetValue(path, "graph", "oauth_refresh_token", userId);
                // An unparsable or missing value leaves ExpiresAt at 0 without an error; only the
                // two tokens are checked.
                long.TryParse(GetValue(path, "graph", "expires_at", userId), out ExpiresAt);
            }
            catch (Exception e)
            {
                SetError(ErrorLevel.Error, ErrorCode.InternalError, "Unexpected error",
                         "Failed to get value.", e);
                return false;
            }

            // A missing stored token is a warning, unlike the in-memory checks, since it is the
            // normal state before the first sign-in.
            if (string.IsNullOrEmpty(OAuthToken))
            {
                SetError(ErrorLevel.Warning, ErrorCode.Unknown, "Token is missing or empty",
                         "Access token is missing or empty.");
                return false;
            }

            if (string.IsNullOrEmpty(OAuthRefreshToken))
            {
                SetError(ErrorLevel.Warning, ErrorCode.Unknown, "Token is missing or empty",
                         "Refresh token is missing or empty.");
                return false;
            }

            return true;
        }

        public override bool HasTokens()
        {
            return !(string.IsNullOrEmpty(OAuthToken) || string.IsNullOrEmpty(OAuthRefreshToken));
        }

        /// <summary>
        /// Checks whether the AccessToken is valid or not
        /// </summary>
        /// <returns></returns>
        public override bool CheckAccessToken()
        {
            if (string.IsNullOrEmpty(OAuthToken))
            {
                SetError(ErrorLevel.Error, ErrorCode.MissingConfigurationField, "Missing configuration",
                         "Access token is missing or empty.");
                return false;
            }

            // Validity is decided by a live call rather than by ExpiresAt.
            return GetOneDriveError();
        }


        /// <summary>
        /// Refreshes the access token.
        /// </summary>
        /// <returns>Returns false if there was an error.</returns>
        public override bool RefreshAccessToken()
        {
            // Only the refresh token is needed; an expired or empty access token is expected here.
            if (string.IsNullOrEmpty(OAuthRefreshToken))
            {
                SetError(ErrorLevel.Error, ErrorCode.MissingConfigurationField, "Missing configuration",
                         "Refresh token is missing or empty.");
                return false;
            }

            // Taken before the request for the same reason as in ExchangeAuthorizationCode.
            var now = Tools.ToUnixTimeMillis(DateTime.Now);

            var param = "client_id=" + ConsumerKey + "&redirect_uri=" + EncodeUrl(Callback) + "&refresh_token=" +
                        OAuthRefreshToken + "&grant_type=refresh_token" + ClientSecretParam;
            var resp = PostWithContent(RefreshEndpoint, param);
            if (string.IsNullOrEmpty(resp))
            {
                SetError(ErrorLevel.Error, ErrorCode.InternalError, "Unexpected error",
                         "POST request's result is missing or empty.");
                return false;
            }

            var json = JsonHelper.FromJson<JsonOneDriveAccessToken>(resp);
            if (json == null)
            {
                SetError(ErrorLevel.Error, ErrorCode.InvalidFormat, "Invalid format",
                         "Failed to parse Json.");
                return false;
            }

            // The server may rotate the refresh token; the new one replaces the old and must be
            // saved again with SaveTokens, or the stored one may stop working.
            OAuthToken = json.AccessToken;
            OAuthRefreshToken = json.RefreshToken;

            ExpiresAt = now + json.ExpiresIn * 1000;

            if (string.IsNullOrEmpty(OAuthToken))
            {
                SetError(ErrorLevel.Error, ErrorCode.InternalError, "Unexpected error",
                         "Access token is missing or empty.");
                return false;
            }
            if (string.IsNullOrEmpty(OAuthRefreshToken))
            {
                SetError(ErrorLevel.Error, ErrorCode.InternalError, "Unexpected error",
                         "Refresh token is missing or empty.");
                return false;
            }
            return true;
        }

        #endregion

        #region Utils

        /// <summary>
        /// Verify onedrive's answer to know whether the token is valid
        /// </summary>
        /// <returns></returns>
        private bool GetOneDriveError()
        {
            try
            {
                // Any exception, including network failures and not only 401, is reported as a bad
                // or expired token.
                var request = GetApiRequest("me/drive", "GET");
                using (request.GetResponse()) { return true; }
            }
            catch (Exception e)
            {
                SetError(ErrorLevel.Error, ErrorCode.InvalidToken, "Bad or expired token",
                         e.Message, e);
                return false;
            }
        }

        #endregion

        #region Json Classes

        // ReSharper disable InconsistentNaming
        #pragma warning disable 1591
        #pragma warning disable 649
        private class JsonOneDriveAccessToken
        {
            [Newtonsoft.Json.JsonProperty(PropertyName = "access_token", Required = Newtonsoft.Json.Required.Default)]
            public string AccessToken { get; set; }

            [Newtonsoft.Json.JsonProperty(PropertyName = "refresh_token", Required = Newtonsoft.Json.Required.Default)]
            public string RefreshToken { get; set; }

            [Newtonsoft.Json.JsonProperty(PropertyName = "expires_in", Required = Newtonsoft.Json.Required.Default)]
            public int ExpiresIn { get; set; }

            [Newtonsoft.Json.JsonProperty(PropertyName = "scope", Required = Newtonsoft.Json.Required.Default)]
            public string Scope { get; set; }

            [Newtonsoft.Json.JsonProperty(PropertyName = "token_type", Required = Newtonsoft.Json.Required.Default)]
            public string TokenType { get; set; }
        }

        private class JsonOneDriveError
        {
            [Newtonsoft.Json.JsonProperty(PropertyName = "error", Required = Newtonsoft.Json.Required.Default)]
            public ErrorDetails Error { get; set; }

            internal class ErrorDetails
            {
                [Newtonsoft.Json.JsonProperty(PropertyName = "code", Required = Newtonsoft.Json.Required.Default)]
                public string Code { get; set; }

                [Newtonsoft.Json.JsonProperty(PropertyName = "message", Required = Newtonsoft.Json.Required.Default)]
                public string Message { get; set; }

                [Newtonsoft.Json.JsonProperty(PropertyName = "innererror", Required = Newtonsoft.Json.Required.Default)]
                public ErrorDetails InnerError { get; set; }
            }
        }

        private class JsonOneDriveError2
        {
            [Newtonsoft.Json.JsonProperty(PropertyName = "error", Required = Newtonsoft.Json.Required.Default)]
            public string Error { get; set; }

            [Newtonsoft.Json.JsonProperty(PropertyName = "error_description", Required = Newtonsoft.Json.Required.Default)]
            public string ErrorDescription { get; set; }
        }

        /// <summary>
        /// Shape used by GetTokens and SetTokens(string); renaming a JSON property breaks strings
        /// already stored.
        /// </summary>
        private class GraphOAuthJsonString
        {
            [Newtonsoft.Json.JsonProperty(PropertyName = "oauthToken", Required = Newtonsoft.Json.Required.Default)]
            public string OAuthToken { get; set; }

            [Newtonsoft.Json.JsonProperty(PropertyName = "oauthRefreshToken", Required = Newtonsoft.Json.Required.Default)]
            public string OAuthRefreshToken { get; set; }

            [Newtonsoft.Json.JsonProperty(PropertyName = "expiresAt", Required = Newtonsoft.Json.Required.Default)]
            public long ExpiresAt { get; set; }
        }

        public class JsonOidcUserInfo
        {
            [Newtonsoft.Json.JsonProperty(PropertyName = "sub", Required = Newtonsoft.Json.Required.Default)]
            public string Sub { get; set; }

            [Newtonsoft.Json.JsonProperty(PropertyName = "name", Required = Newtonsoft.Json.Required.Default)]
            public string Name { get; set; }

            [Newtonsoft.Json.JsonProperty(PropertyName = "family_name", Required = Newtonsoft.Json.Required.Default)]
            public string FamilyName { get; set; }

            [Newtonsoft.Json.JsonProperty(PropertyName = "given_name", Required = Newtonsoft.Json.Required.Default)]
            public string GivenName { get; set; }

            [Newtonsoft.Json.JsonProperty(PropertyName = "picture", Required = Newtonsoft.Json.Required.Default)]
            public string Picture { get; set; }

            [Newtonsoft.Json.JsonProperty(PropertyName = "email", Required = Newtonsoft.Json.Required.Default)]
            public string Email { get; set; }
        }
        #pragma warning restore 1591
        #pragma warning restore 649
        // ReSharper restore InconsistentNaming

        #endregion
    }
}
