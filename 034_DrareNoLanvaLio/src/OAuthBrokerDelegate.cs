/*
 * Runs an OAuth-style sign-in against a server given at construction. It builds a sign-in URL
 * carrying a random per-instance state, checks the state and code in the callback URL, then posts
 * the code to obtain an access token, a refresh token and their expiry times. RefreshAccessToken
 * later swaps the refresh token for a new pair in the same way. The tokens, their expiries and the
 * user parsed from the access token are shared state that the other methods read or replace.
 * Tokens move in and out as JSON, or as four values per user in a store keyed by user id plus
 * server host, which GetLogins lists back.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using DrareNo.Base;
using DrareNo.LanvaLio.Model;
using DrareNo.SharePoint365;

namespace DrareNo.LanvaLio
{
    /* @export */
    public class OAuthBrokerDelegate : OAuthBrokerDelegateBase
    {
        /// <summary>
        /// These paths are appended to the server passed to the constructor, so sign-in, code
        /// exchange and refresh all go to the same host.
        /// </summary>
        private const string SignInPath = "/pulse_auth/signin";
        private const string AuthorizationPath = "/pulse_auth/signin/authorization";
        private const string RefreshPath = "/pulse_auth/refresh";
        private const string LocalCallback = "http://127.0.0.1:8699/oauth2/";

        private string LoginHost => ApiEndpointUrl;
        private string LoginEndpoint => LoginHost + SignInPath;
        private string TokenEndpoint => LoginHost + AuthorizationPath;
        private string RefreshEndpoint => LoginHost + RefreshPath;

        /// <summary>
        /// Set from the same now as ExpiresAt and on the same scale; stays 0 when a stored value
        /// fails to parse.
        /// </summary>
        protected long RefreshExpiresAt;
        private string Culture { get; set; }
        /// <summary>
        /// Fixed for the life of the instance, so GetAuthorizationCode accepts only a callback
        /// carrying the state from a URL this same instance built.
        /// </summary>
        private string State { get; }
        private UserInfo User { get; set; }

        public string LoginHint { get; set; }

        /// <summary>
        /// ApiEndpointUrl is get-only and can be assigned only here; it must be an absolute URI
        /// because GetUserId and GetLogins read its host.
        /// </summary>
        public OAuthBrokerDelegate(string server, string culture) : base(null, null, LocalCallback)
        {
            ApiEndpointUrl = server;
            Culture = culture;
            State = Guid.NewGuid().ToString();
        }

        public override string ApiEndpointUrl { get; }

        /// <summary>
        /// Culture and LoginHint are appended only when non-empty; with neither set, the result is
        /// LoginEndpoint followed by ?Redirect=&lt;encoded callback&gt;&amp;State=&lt;guid&gt;.
        /// </summary>
        public override string GetAuthorizationUrl()
        {
            var arguments = "Redirect=" + UrlEncode(Callback) +
                "&State=" + State +
                (!string.IsNullOrEmpty(Culture) ? "&Culture=" + Culture : string.Empty) +
                (!string.IsNullOrEmpty(LoginHint) ? "&LoginHint=" + UrlEncode(LoginHint) : string.Empty);
            return LoginEndpoint + "?" + arguments;
        }

        /// <summary>
        /// Null becomes an empty string. Every character other than an ASCII letter, a digit or one
        /// of -_.!~*'() is replaced by EncodeEvaluator, so "a b/c" becomes "a+b%2Fc".
        /// </summary>
        public static string UrlEncode(string str)
        {
            if (str == null)
                str = "";

            // Create a regex of unacceptable characters
            string notAllowed = "0-9a-zA-Z" + Regex.Escape("-_.!~*'()");

            // Replace every unallowed character instance.
            return Regex.Replace(str, "[^" + notAllowed + "]", EncodeEvaluator);
        }

        /// <summary>
        /// Writes the matched character's UTF-16 code as at least two uppercase hex digits after a
        /// percent sign; for example "/" (47) gives %2F.
        /// </summary>
        private static string EncodeEvaluator(Match Match)
        {
            // Spaces are encoded as pluses
            if (Match.Value == " ")
                return "+";

            // Return the hex codepoint instance.
            return string.Format("%{0:X2}", Convert.ToInt32(Match.Value[0]));
        }

        /// <summary>
        /// The state is checked before the code, so a missing or mismatched state fails even when a
        /// code is present. OAuthCode is assigned from the URL before either check. On success,
        /// Culture is replaced by the callback's culture value.
        /// </summary>
        public override bool GetAuthorizationCode(string url)
        {
            OAuthCode = GetParameterFromUrl(url, "code");
            var state = GetParameterFromUrl(url, "state");
            if (!State.Equals(state))
            {
                return false;
            }

            if (string.IsNullOrEmpty(OAuthCode))
            {
                return false;
            }

            Culture = GetParameterFromUrl(url, "culture");

            return true;
        }

        /// <summary>
        /// Needs a code stored by GetAuthorizationCode. A network or parse failure is rethrown as
        /// ICException, whereas RefreshAccessToken reports such failures and returns false.
        /// </summary>
        public override bool ExchangeAuthorizationCode()
        {
            if (string.IsNullOrEmpty(OAuthCode))
            {
                return false;
            }

            // Captured before the request, so both expiries count from when the request was sent
            // rather than from when the reply arrived.
            var now = Tools.ToUnixTimeMillis(DateTime.Now);
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(TokenEndpoint);
                request.Proxy = Proxy;
                request.Method = "POST";
                request.ContentType = "application/json-patch+json";
                var json = JsonHelper.ToJson(new AuthorizationCode
                {
                    Code = OAuthCode
                });
                // A StreamWriter over a stream writes UTF-8 without a byte order mark, so this
                // byte count matches the bytes written.
                request.ContentLength = Encoding.UTF8.GetByteCount(json);
                using (var writer = new StreamWriter(request.GetRequestStream()))
                {
                    writer.Write(json);
                    writer.Flush();
                }

                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    using (var stream = response.GetResponseStream())
                    {
                        if (stream != null)
                        {
                            using (var reader = new StreamReader(stream))
                            {
                                var result = reader.ReadToEnd();
                                var accessToken = JsonHelper.FromJson<AccessCode>(result);
                                OAuthToken = accessToken.AccessToken;
                                OAuthRefreshToken = accessToken.RefreshToken;
                                // The long literal 1000L keeps the product in 64 bits; with now at
                                // 1,000,000 and ExpiresIn at 3600, ExpiresAt becomes 4,600,000.
                                ExpiresAt = now + accessToken.ExpiresIn * 1000L;
                                RefreshExpiresAt = now + accessToken.RefreshExpiresIn * 1000L;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw new ICException(ErrorCode.InvalidResult, "Error when authorizing access.", e);
            }

            // Both tokens must be present, and the access token must parse to a user with an
            // email, because GetUser and SaveTokens take the user id from that email.
            if (string.IsNullOrEmpty(OAuthToken))
            {
                SetError(ErrorLevel.Error, ErrorCode.UnexpectedError, "Unexpected error", "Access token is missing or empty.");
                return false;
            }

            if (string.IsNullOrEmpty(OAuthRefreshToken))
            {
                SetError(ErrorLevel.Error, ErrorCode.UnexpectedError, "Unexpected error", "Refresh token is missing or empty.");
                return false;
            }

            User = AccessToken.ParseToken(OAuthToken);
            if (User == null || string.IsNullOrEmpty(User.Email))
            {
                SetError(ErrorLevel.Error, ErrorCode.UnexpectedError, "Unexpected error", "User id is missing or empty.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends the stored refresh token and replaces both tokens and both expiries from the
        /// reply. Every failure, including a thrown one, is reported at warning level and returns
        /// false.
        /// </summary>
        public override bool RefreshAccessToken()
        {
            if (string.IsNullOrEmpty(OAuthRefreshToken))
            {
                SetError(ErrorLevel.Error, ErrorCode.MissingConfiguration, "Missing configuration", "Refresh token is missing or empty.");
                return false;
            }

            var now = Tools.ToUnixTimeMillis(DateTime.Now);
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(RefreshEndpoint);
                request.Proxy = Proxy;
                request.Method = "POST";
                request.ContentType = "application/json";
                var json = JsonHelper.ToJson(new RefreshCode
                {
                    RefreshToken = OAuthRefreshToken
                });
                request.ContentLength = Encoding.UTF8.GetByteCount(json);
                using (var writer = new StreamWriter(request.GetRequestStream()))
                {
                    writer.Write(json);
                    writer.Flush();
                }

                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    using (var stream = response.GetResponseStream())
                    {
                        if (stream != null)
                        {
                            using (var reader = new StreamReader(stream))
                            {
                                var result = reader.ReadToEnd();
                                var accessToken = JsonHelper.FromJson<AccessCode>(result);
                                OAuthToken = accessToken.AccessToken;
                                OAuthRefreshToken = accessToken.RefreshToken;
                                ExpiresAt = now + accessToken.ExpiresIn * 1000L;
                                RefreshExpiresAt = now + accessToken.RefreshExpiresIn * 1000L;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                SetError(ErrorLevel.Warning, ErrorCode.UnexpectedError, "Unexpected error", "Error when refreshing access token.", e);
                return false;
            }

            if (string.IsNullOrEmpty(OAuthToken))
            {
                SetError(ErrorLevel.Warning, ErrorCode.UnexpectedError,"Unexpected error", "Access token is missing or empty.");
                return false;
            }

            if (string.IsNullOrEmpty(OAuthRefreshToken))
            {
                SetError(ErrorLevel.Warning, ErrorCode.UnexpectedError, "Unexpected error", "Refresh token is missing or empty.");
                return false;
            }

            User = AccessToken.ParseToken(OAuthToken);
            if (User == null || string.IsNullOrEmpty(User.Email))
            {
                SetError(ErrorLevel.Warning, ErrorCode.UnexpectedError, "Unexpected error", "User id is missing or empty.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Also refreshes User from the token as a side effect; the token is returned as is, which
        /// may be null or empty.
        /// </summary>
        public override string GetAccessToken()
        {
            if (!string.IsNullOrEmpty(OAuthToken))
                User = AccessToken.ParseToken(OAuthToken);
            return OAuthToken;
        }

        /// <summary>
        /// Reads the JSON written by GetTokens. The expiries are copied before the token checks, so
        /// they are replaced even when the call then fails.
        /// </summary>
        public override bool SetTokens(string token)
        {
            var tokens = JsonHelper.FromJson<AccessToken>(token);
            if (tokens == null)
            {
                SetError(ErrorLevel.Error, ErrorCode.BadParameters, "Invalid format", "Failed to parse Json.");
                return false;
            }

            OAuthToken = tokens.Token;
            OAuthRefreshToken = tokens.RefreshToken;
            ExpiresAt = tokens.ExpiresAt;
            RefreshExpiresAt = tokens.RefreshExpiresAt;
            if (string.IsNullOrEmpty(OAuthToken))
            {
                SetError(ErrorLevel.Error, ErrorCode.UnexpectedError, "Unexpected error", "Access token is missing or empty.");
                return false;
            }

            if (string.IsNullOrEmpty(OAuthRefreshToken))
            {
                SetError(ErrorLevel.Error, ErrorCode.UnexpectedError, "Unexpected error", "Refresh token is missing or empty.");
                return false;
            }

            User = AccessToken.ParseToken(OAuthToken);
            if (User == null || string.IsNullOrEmpty(User.Email))
            {
                SetError(ErrorLevel.Error, ErrorCode.UnexpectedError, "Unexpected error", "User id is missing or empty.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the four values that SaveTokens stored for the same path, user id and host. An
        /// expiry that fails to parse becomes 0, because long.TryParse writes 0 on failure. Missing
        /// tokens are reported at level None rather than Error.
        /// </summary>
        public override bool SetTokens(string path, string userId)
        {
            try
            {
                var uid = GetUserId(userId);
                OAuthToken = GetValue(path, "pulse", "oauth_token", uid);
                OAuthRefreshToken = GetValue(path, "pulse", "oauth_refresh_token", uid);
                long.TryParse(GetValue(path, "pulse", "expires_at", uid), out ExpiresAt);
                long.TryParse(GetValue(path, "pulse", "refresh_expires_at", uid), out RefreshExpiresAt);
            }
            catch (Exception e)
            {
                SetError(ErrorLevel.Error, ErrorCode.UnexpectedError, "Unexpected error", "Failed to get value.", e);
                return false;
            }

            if (string.IsNullOrEmpty(OAuthToken))
            {
                SetError(ErrorLevel.None, ErrorCode.None, "Token is missing or empty", "Access token is missing or empty.");
                return false;
            }

            if (string.IsNullOrEmpty(OAuthRefreshToken))
            {
                SetError(ErrorLevel.None, ErrorCode.None, "Token is missing or empty", "Refresh token is missing or empty.");
                return false;
            }

            User = AccessToken.ParseToken(OAuthToken);
            if (User == null || string.IsNullOrEmpty(User.Email))
            {
                SetError(ErrorLevel.Error, ErrorCode.UnexpectedError, "Unexpected error", "User id is missing or empty.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks presence only; expiry is judged in CheckAccessToken.
        /// </summary>
        public override bool HasTokens() => 
            !string.IsNullOrEmpty(OAuthToken) && !string.IsNullOrEmpty(OAuthRefreshToken);

        /// <summary>
        /// True when the access token has not expired or, once it has, the refresh token can still
        /// be used, as AccessToken judges from the stored expiries.
        /// </summary>
        public override bool CheckAccessToken()
        {
            if (string.IsNullOrEmpty(OAuthToken))
            {
                SetError(ErrorLevel.Error, ErrorCode.MissingConfiguration, "Missing configuration", "Access code is missing or empty.");
                return false;
            }

            User = AccessToken.ParseToken(OAuthToken);
            var accessToken = new AccessToken(OAuthToken, ExpiresAt, OAuthRefreshToken, RefreshExpiresAt);
            return !accessToken.IsExpired() || accessToken.CanRefresh();
        }

        /// <summary>
        /// Serialises both tokens and both expiries into the JSON that SetTokens(string) reads
        /// back.
        /// </summary>
        public override string GetTokens()
        {
            User = AccessToken.ParseToken(OAuthToken);
            return JsonHelper.ToJson(new AccessToken(OAuthToken, ExpiresAt, OAuthRefreshToken, RefreshExpiresAt));
        }

        public override bool SaveTokens(string path, string userId)
        {
            if (string.IsNullOrEmpty(OAuthToken))
            {
                SetError(ErrorLevel.Error, ErrorCode.UnexpectedError, "Unexpected error", "Access token is missing or empty.");
                return false;
            }

            if (string.IsNullOrEmpty(OAuthRefreshToken))
            {
                SetError(ErrorLevel.Error, ErrorCode.UnexpectedError, "Unexpected error", "Refresh token is missing or empty.");
                return false;
            }

            // With no user id, values stored under the empty id are removed first, and the email
            // from the current token becomes the id; the result of DeleteTokens is not checked.
            if (string.IsNullOrEmpty(userId))
            {
                DeleteTokens(path, userId);
                var user = GetUser();
                if (user != null)
                {
                    userId = user.Id;
                }
                else
                {
                    SetError(ErrorLevel.Error, ErrorCode.UnexpectedError, "Unexpected error", "Unidentified user.");
                    return false;
                }
            }

            try
            {
                var uid = GetUserId(userId);
                SetValue(path, "pulse", "oauth_token", OAuthToken, uid);
                SetValue(path, "pulse", "oauth_refresh_token", OAuthRefreshToken, uid);
                // Expiries are stored as decimal text and read back with long.TryParse.
                SetValue(path, "pulse", "expires_at", ExpiresAt + "", uid);
                SetValue(path, "pulse", "refresh_expires_at", RefreshExpiresAt + "", uid);
            }
            catch (Exception e)
            {
                SetError(ErrorLevel.Error, ErrorCode.UnexpectedError, "Unexpected error", "Failed to save token.", e);
                return false;
            }

            return true;
        }

        public override bool DeleteTokens(string path, string userId)
        {
            try
            {
                var uid = GetUserId(userId);
                DeleteValue(path, "pulse", "oauth_token", uid);
                DeleteValue(path, "pulse", "oauth_refresh_token", uid);
                DeleteValue(path, "pulse", "expires_at", uid);
                DeleteValue(path, "pulse", "refresh_expires_at", uid);
            }
            catch (Exception e)
            {
                SetError(ErrorLevel.Error, ErrorCode.UnexpectedError, "Unexpected error", "Failed to delete token.", e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Ties stored values to the server as well as the user: user1 on a server whose host is h1
        /// gives user1#h1. A relative or malformed ApiEndpointUrl throws UriFormatException.
        /// </summary>
        private string GetUserId(string userId)
        {
            var host = new Uri(ApiEndpointUrl).Host;
            return userId + '#' + host;
        }

        /// <summary>
        /// Returns a new User whose Id is the email from the last parsed token, or null with an
        /// error set.
        /// </summary>
        public override User GetUser()
        {
            if (User != null && !string.IsNullOrEmpty(User.Email))
            {
                return new User
                {
                    Id = User.Email
                };
            }

            SetError(ErrorLevel.Error, ErrorCode.UnexpectedError, "Unexpected error", "User id is missing or empty.");
            return null;
        }

        /// <summary>
        /// Collects distinct user ids from the key names in the given section, compared ignoring
        /// case.
        /// </summary>
        public override List<string> GetLogins(string path, string section)
        {
            path = GetPath(path);

            List<string> keys = Ini.GetKeys(path, section);
            var logins = new List<string>();
            foreach (string key in keys)
            {
                // Keys without a dot are skipped; the part after the first dot is taken as the
                // user id.
                if (key.Contains("."))
                {
                    var userId = key.Substring(key.IndexOf('.') + 1);
                    // A key ending in .user1#h1 yields user1 only when h1 equals the current host;
                    // ids without a # are kept whatever the server.
                    if (userId.Contains("#"))
                    {
                        var pos = userId.IndexOf('#');
                        var name = userId.Substring(0, pos);
                        var host = userId.Substring(pos + 1);
                        var currentHost = new Uri(ApiEndpointUrl).Host;
                        if (!host.Equals(currentHost))
                        {
                            continue;
                        }

                        userId = name;
                    }

                    if (!string.IsNullOrEmpty(userId) && !logins.Exists(l => l.Equals(userId, StringComparison.InvariantCultureIgnoreCase)))
                    {
                        logins.Add(userId);
                    }
                }
            }

            return logins;
        }
    }
}
