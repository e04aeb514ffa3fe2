/*
 * Runs an OAuth 1.0 style sign-in against Evernote with PLAINTEXT signatures and keeps the
 * resulting access token, note store URL and expiry on the broker. The expected order is
 * GetAuthorizationUrl, which fetches a temporary token and builds the login link, then
 * GetAuthorizationCode on the callback URL, then ExchangeAuthorizationCode, which trades token and
 * verifier for the access token. Tokens can also be loaded from JSON or from per-user storage
 * through the SetTokens overloads, and written back with GetTokens or SaveTokens. GetUser and
 * CheckAccessToken call the Thrift user store and note store with the held token; failures go
 * through SetError or, in GetUser, an ICException.
 */
using System;
using System.Net;
using DrareNo.Base;
using Thrift.Transport;
using Thrift.Protocol;
using Evernote.EDAM.UserStore;
using Evernote.EDAM.Error;
using Evernote.EDAM.NoteStore;
using System.Runtime.Serialization;
using DrareNo.SharePoint365;

namespace DrareNo.Evernote
{
    public class OAuthBrokerDelegate : OAuthBrokerDelegateBase
    {

        private static string ApiEndpoint => EdamBaseUrl + "/oauth";
        
        private static string LoginEndpoint => EdamBaseUrl + "/OAuth.action";

        private static readonly string EvernoteHost = "www.evernote.com";

        /// <summary>The service's address; the setting EVERNOTE_URL (environment) points it elsewhere, e.g. at a stand-in.</summary>
        private static string EdamBaseUrl => Environment.GetEnvironmentVariable("EVERNOTE_URL") ?? "https://" + EvernoteHost;
        /// <summary>
        /// Thrift user store address used by GetUser; it stays on the base URL, while note store
        /// calls use the URL returned by the token exchange.
        /// </summary>
        private static string UserStoreUrl => EdamBaseUrl + "/edam/user";

        private static string TokenEndpoint => EdamBaseUrl + "/oauth";

        /// <summary>
        /// JSON shape that GetTokens writes and SetTokens(string) reads back; the DataMember names
        /// fix the keys oauthToken, evernoteUrl and expiresAt, so renaming a property does not
        /// change the stored format.
        /// </summary>
        [DataContract]
        private class EvernoteOAuthJsonString
        {
            [DataMember(Name = "oauthToken", EmitDefaultValue = false)]
            public string OAuthToken { get; set; }

            [DataMember(Name = "evernoteUrl", EmitDefaultValue = false)]
            public string EvernoteUrl { get; set; }

            [DataMember(Name = "expiresAt", EmitDefaultValue = false)]
            public long ExpiresAt { get; set; }
        }

        /// <summary>
        /// Defaults for the constructor's optional parameters; because these are const, their
        /// values are compiled into every call site that omits the arguments.
        /// </summary>
        private const string DefaultClientId = "YOUR_CONSUMER_KEY";
        private const string DefaultClientSecret = "YOUR_CONSUMER_SECRET";
        private const string DefaultCallback = "http://localhost:8691/oauth/";

        /// <summary>
        /// Verifier taken from the request-token response or the callback URL, and sent with the
        /// exchange request.
        /// </summary>
        private string _oauthVerifier;
        /// <summary>
        /// Note store URL from the exchange or from loaded tokens; HasTokens, SaveTokens and
        /// CheckAccessToken all require it to be non-empty alongside OAuthToken.
        /// </summary>
        private string _evernoteUrl;
        private User _user;
        /// <summary>
        /// Replaced on every GetUser call together with the protocol below, so each call builds a
        /// fresh connection.
        /// </summary>
        private THttpClient _userStoreTransport;
        private TProtocol _userStoreProtocol;

        public override string ApiEndpointUrl 
        {
            get { return ApiEndpoint; }
        }

        /// <summary>
        /// Timeouts for the user store transport in GetUser; CheckAccessToken sets its own values
        /// of 10000 and 60000 instead.
        /// </summary>
        private readonly int _connectTimeout = 100000;
        private readonly int _readTimeout = 100000;

        public OAuthBrokerDelegate(string consumerKey = DefaultClientId, string consumerSecret = DefaultClientSecret, string callback = DefaultCallback) : base(consumerKey, consumerSecret, callback)
        {

        }

        /// <summary>
        /// Base64 of the ASCII digits of the local clock's ticks; for example, ticks "12" become
        /// the bytes 0x31 0x32 and the nonce "MTI=".
        /// </summary>
        private static string GetNonce()
        {
            return Convert.ToBase64String(new System.Text.ASCIIEncoding().GetBytes(DateTime.Now.Ticks.ToString()));
        }

        /// <summary>
        /// Whole seconds since the Unix epoch in UTC, with the fraction rounded by Convert.ToInt64;
        /// for example, 100.4 seconds after 1970-01-01 gives "100".
        /// </summary>
        private static string GetTimestamp()
        {
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc)).TotalSeconds).ToString();
        }

        /// <summary>
        /// Requests a temporary token and returns the login URL the user must open; with the
        /// PLAINTEXT method the consumer secret is sent as the signature itself.
        /// </summary>
        public override string GetAuthorizationUrl()
        {
            var parameters = "oauth_consumer_key=" + ConsumerKey
                             + "&oauth_signature=" + ConsumerSecret
                             + "&oauth_signature_method=" + "PLAINTEXT"
                             + "&oauth_timestamp=" + GetTimestamp()
                             + "&oauth_nonce=" + GetNonce()
                             + "&oauth_callback=" + Uri.EscapeUriString(Callback);

            var result = Get(ApiEndpoint + "?" + parameters);
            if (string.IsNullOrEmpty(result))
            {
                SetError(ErrorLevel.Error, ErrorCode.UnknownError, "Unexpected error", "GET request's result is missing or empty.");
            }

            // OAuthCode keeps the temporary token that ExchangeAuthorizationCode requires; the
            // verifier read here is overwritten when GetAuthorizationCode runs on the callback.
            OAuthCode = GetParameterFromUrl(result, "oauth_token");
            _oauthVerifier = GetParameterFromUrl(result, "oauth_verifier");

            if (OAuthCode == null)
            {
                SetError(ErrorLevel.Error, ErrorCode.UnknownError, "Unexpected error", "Authorization code is null or empty.");
            }

            return LoginEndpoint + "?oauth_token=" + OAuthCode;
        }

        /// <summary>
        /// Serializes the held token, note store URL and expiry into the JSON shape that
        /// SetTokens(string) accepts.
        /// </summary>
        public override string GetTokens()
        {
            return JsonHelper.ToJson(new EvernoteOAuthJsonString
            {
                OAuthToken = OAuthToken,
                EvernoteUrl = _evernoteUrl,
                ExpiresAt = ExpiresAt
            });
        }

        /// <summary>
        /// Matches the name case-insensitively, so "ExpiresAt" and "expiresat" both return the
        /// expiry as text; an unknown name gives null, and a null name throws
        /// NullReferenceException at ToLower.
        /// </summary>
        public override string GetTokenPart(string part)
        {
            switch (part.ToLower())
            {
                case "oauthtoken": return OAuthToken;
                case "evernoteurl": return _evernoteUrl;
                case "expiresat": return ExpiresAt.ToString();
                default: return null;
            }
        }

        /// <summary>
        /// Writes nothing unless both token and note store URL are present; the three values go
        /// under section "evernote" for the given user, and a failure at any write returns false
        /// after the writes before it have already happened.
        /// </summary>
        public override bool SaveTokens(string path, string userId)
        {
            if (string.IsNullOrEmpty(OAuthToken))
            {
                SetError(ErrorLevel.Error, ErrorCode.UnknownError, "Unexpected error", "Access token is missing or empty.");
                return false;
            }

            if (string.IsNullOrEmpty(_evernoteUrl))
            {
                SetError(ErrorLevel.Error, ErrorCode.UnknownError, "Unexpected error", "Note store URL is missing or empty.");
                return false;
            }

            try
            {
                SetValue(path, "evernote", "oauth_token", OAuthToken, userId);
                SetValue(path, "evernote", "evernote_url", _evernoteUrl, userId);
                SetValue(path, "evernote", "expires_at", ExpiresAt.ToString(), userId);
            }
            catch (Exception e)
            {
                SetError(ErrorLevel.Error, ErrorCode.UnknownError, "Unexpected error", "Failed to save token.", e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Deletes in the same key order as SaveTokens and stops at the first exception, so keys
        /// after the failing one remain stored.
        /// </summary>
        public override bool DeleteTokens(string path, string userId)
        {
            try
            {
                DeleteValue(path, "evernote", "oauth_token", userId);
                DeleteValue(path, "evernote", "evernote_url", userId);
                DeleteValue(path, "evernote", "expires_at", userId);
            }
            catch (Exception e)
            {
                SetError(ErrorLevel.Error, ErrorCode.UnknownError, "Unexpected error", "Failed to delete token.", e);
                return false;
            }
            return true;
        }

        public override void SetUser(User user)
        {
            _user = user;
        }

        /// <summary>
        /// Fetches the account from the user store with the current access token and maps it to the
        /// shared User type.
        /// </summary>
        public override User GetUser()
        {
            try
            {
                _userStoreTransport = new THttpClient(UserStoreUrl);
                _userStoreTransport.SetConnectTimeout(_connectTimeout);
                _userStoreTransport.SetReadTimeout(_readTimeout);
                _userStoreTransport.proxy = Proxy;
                _userStoreProtocol = new TBinaryProtocol(_userStoreTransport);
                UserStore.Client userStore = new UserStore.Client(_userStoreProtocol);
                var evernoteUser = userStore.getUser(GetAccessToken());
                // A null reply maps to null; otherwise the numeric Evernote id becomes a string,
                // so 42 becomes "42".
                return evernoteUser == null ? null: new User{ Id = evernoteUser.Id.ToString(), UserName = evernoteUser.Username};
            }
            catch(Exception ex)
            {
                // Any exception from the calls above surfaces as UnavailableServer through
                // ICException rather than through SetError.
                throw new ICException(ErrorCode.UnavailableServer, "Unavailable server", "UnavailableServer", ex);
            }
        }

        /// <summary>
        /// Reads the callback URL; only the presence of the verifier decides the result, and the
        /// oauth_token read here is replaced once the exchange gets its response.
        /// </summary>
        public override bool GetAuthorizationCode(string url)
        {
            _oauthVerifier = GetParameterFromUrl(url, "oauth_verifier");
            OAuthToken = GetParameterFromUrl(url, "oauth_token");

            return !string.IsNullOrEmpty(_oauthVerifier);
        }

        /// <summary>
        /// Exchanges the temporary token and verifier for the access token, the note store URL and
        /// the expiry; it returns false early when GetAuthorizationUrl has not produced a temporary
        /// token.
        /// </summary>
        public override bool ExchangeAuthorizationCode()
        {
            if (string.IsNullOrEmpty(OAuthCode))
            {
                return false;
            }

            var parameters = "oauth_consumer_key=" + ConsumerKey
                         + "&oauth_signature=" + ConsumerSecret
                         + "&oauth_signature_method=" + "PLAINTEXT"
                         + "&oauth_timestamp=" + GetTimestamp()
                         + "&oauth_nonce=" + GetNonce()
                         + "&oauth_token=" + OAuthCode
                         + "&oauth_verifier=" + _oauthVerifier;

            var result = Get(ApiEndpoint + "?" + parameters);

            if (string.IsNullOrEmpty(result))
            {
                SetError(ErrorLevel.Error, ErrorCode.UnknownError, "Unexpected error", "GET request's result is missing or empty.");
                return false;
            }

            OAuthToken = GetParameterFromUrl(result, "oauth_token");

            _evernoteUrl = GetParameterFromUrl(result, "edam_noteStoreUrl");

            // TryParse writes 0 to ExpiresAt when edam_expires is absent or not a number; token,
            // URL and expiry are all assigned before the checks below, so a failed exchange still
            // replaces the earlier values.
            long.TryParse(GetParameterFromUrl(result, "edam_expires"), out ExpiresAt);
            if (string.IsNullOrEmpty(OAuthToken))
            {
                SetError(ErrorLevel.Error, ErrorCode.UnknownError, "Unexpected error", "Access token is missing or empty.");
                return false;
            }

            if (string.IsNullOrEmpty(_evernoteUrl))
            {
                SetError(ErrorLevel.Error, ErrorCode.UnknownError, "Unexpected error", "Note store URL is missing or empty.");
                return false;
            }

            // Only these three escapes are decoded; for example, "S%3Ds1%3AU" becomes "S=s1:U",
            // while any other percent-escape stays as it is.
            OAuthToken = OAuthToken.Replace("%2F", "/");
            OAuthToken = OAuthToken.Replace("%3A", ":");
            OAuthToken = OAuthToken.Replace("%3D", "=");

            _evernoteUrl = _evernoteUrl.Replace("%2F", "/");
            _evernoteUrl = _evernoteUrl.Replace("%3A", ":");
            _evernoteUrl = _evernoteUrl.Replace("%3D", "=");

            return true;
        }

        /// <summary>
        /// Sets an error when the token is missing but still returns the value held, so GetUser
        /// passes it on either way.
        /// </summary>
        public override string GetAccessToken()
        {
            if (string.IsNullOrEmpty(OAuthToken))
            {
                SetError(ErrorLevel.Error, ErrorCode.UnknownError, "Unexpected error", "Access token is missing or empty.");
            }
            return OAuthToken;
        }

        /// <summary>
        /// Loads tokens from the JSON produced by GetTokens; it returns false when parsing yields
        /// null or when either the token or the note store URL is empty.
        /// </summary>
        public override bool SetTokens(string token)
        {
            var jsonResponse = JsonHelper.FromJson<EvernoteOAuthJsonString>(token);
            if (jsonResponse == null)
            {
                SetError(ErrorLevel.Error, ErrorCode.InvalidFormat, "Invalid format", "Failed to parse Json.");
                return false;
            }

            // The values are assigned before validation, so JSON that lacks evernoteUrl still
            // replaces the token already held.
            OAuthToken = jsonResponse.OAuthToken;
            _evernoteUrl = jsonResponse.EvernoteUrl;
            ExpiresAt = jsonResponse.ExpiresAt;

            if (string.IsNullOrEmpty(OAuthToken))
            {
                SetError(ErrorLevel.Error, ErrorCode.UnknownError, "Unexpected error", "Access token is missing or empty.");
                return false;
            }

            if (string.IsNullOrEmpty(_evernoteUrl))
            {
                SetError(ErrorLevel.Error, ErrorCode.UnknownError, "Unexpected error", "Note store URL is missing or empty.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Loads the three values that SaveTokens writes for the given user; an exception from any
        /// read returns false.
        /// </summary>
        public override bool SetTokens(string path, string userId)
        {
            try
            {
                OAuthToken = GetValue(path, "evernote", "oauth_token", userId);
                _evernoteUrl = GetValue(path, "evernote", "evernote_url", userId);
                // A missing or non-numeric expires_at leaves ExpiresAt at 0 rather than failing.
                long.TryParse(GetValue(path, "evernote", "expires_at", userId), out ExpiresAt);
            }
            catch (Exception e)
            {
                SetError(ErrorLevel.Error, ErrorCode.UnknownError, "Unexpected error", "Failed to get value.", e);
                return false;
            }

            if (string.IsNullOrEmpty(OAuthToken))
            {
                // A missing value is reported at level SWITCH with ErrorCode.None here, unlike the
                // Error level used by the JSON overload.
                SetError(ErrorLevel.SWITCH, ErrorCode.None, "Token is missing or empty", "Access token is missing or empty.");
                return false;
            }

            if (string.IsNullOrEmpty(_evernoteUrl))
            {
                SetError(ErrorLevel.SWITCH, ErrorCode.None, "Token is missing or empty", "Note store URL is missing or empty.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks only that both values are present; it makes no network call, so an expired token
        /// still counts.
        /// </summary>
        public override bool HasTokens()
        {
            return !string.IsNullOrEmpty(OAuthToken) && !string.IsNullOrEmpty(_evernoteUrl);
        }

        /// <summary>
        /// Verifies the token by calling the note store at _evernoteUrl, and maps EDAM
        /// authentication errors to TokenExpired and everything else to UnknownError.
        /// </summary>
        public override bool CheckAccessToken()
        {
            if (string.IsNullOrEmpty(OAuthToken) || string.IsNullOrEmpty(_evernoteUrl))
            {
                SetError(ErrorLevel.Error, ErrorCode.NotAuthorized, "Missing configuration", "Access code is missing or empty.");
                return false;
            }

            try
            {
                var transport = new THttpClient(_evernoteUrl);
                transport.SetConnectTimeout(10000);
                transport.SetReadTimeout(60000);
                transport.proxy = Proxy;
                var protocol = new TBinaryProtocol(transport);
                NoteStore.Client noteStoreClient = new NoteStore.Client(protocol);
                // listNotebooks serves only as a probe; its result is discarded, and a normal
                // return means the token was accepted.
                var notebooks = noteStoreClient.listNotebooks(OAuthToken);
            }
            catch (Exception e)
            {
                switch (e)
                {
                    // A user exception counts as an expired token only for AUTH_EXPIRED.
                    case EDAMUserException ex:
                        if (ex.ErrorCode == EDAMErrorCode.AUTH_EXPIRED)
                        {
                            SetError(ErrorLevel.Error, ErrorCode.TokenExpired, "Bad or expired token", ex.Message, ex);
                        }
                        else
                        {
                            SetError(ErrorLevel.Error, ErrorCode.UnknownError, "Unexpected error", ex.Message, ex);
                        }
                        break;

                    case EDAMSystemException ex:
                        // The system exception branch also treats INVALID_AUTH as an expired
                        // token, which the user exception branch does not.
                        if (ex.ErrorCode == EDAMErrorCode.AUTH_EXPIRED || ex.ErrorCode == EDAMErrorCode.INVALID_AUTH)
                        {
                            SetError(ErrorLevel.Error, ErrorCode.TokenExpired, "Bad or expired token", ex.Message, ex);
                        }
                        else
                        {
                            SetError(ErrorLevel.Error, ErrorCode.UnknownError, "Unexpected error", ex.Message, ex);
                        }
                        break;

                    default:
                        {
                            SetError(ErrorLevel.Error, ErrorCode.UnknownError, "Unexpected error", e.Message, e);
                        }
                        break;
                }
                // Every caught exception ends in false after its error has been set.
                return false;
            }
            return true;
        }
    }
}
